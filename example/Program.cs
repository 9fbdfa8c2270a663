/*
 * Plays one scripted race on the level that Level.Race builds and prints the UI texts, the car's
 * position and object counts after each stage. Host.Trigger delivers the contacts, and Level.Run
 * and Level.Spawned advance the frames between them.
 */
using System;
using System.Linq;
using UnityEngine;

// One short race: the joystick steers, waves spawn, then a coin and the shield pickup reach the
// car, a dodged hazard leaves the boundary and an enemy reaches the car, as physics would report them.
public static class Program
{
	static GameController game;

	public static void Main ()
	{
		game = Level.Race ();
		var player = game.player;
		// CnInputManager.GetAxis reads this same Input axis, so the value acts as the joystick
		// until it is changed.
		Input.axes ["Horizontal"] = 1f;
		// A single frame sends Start to every enabled behaviour before the first print.
		Host.Step (0.02f);
		Console.WriteLine ("Race starts: \"" + game.bonusText.text + "\", " + game.highscoreText.text);
		Level.Run (1f);
		Console.WriteLine ("Joystick right: car at " + player.transform.position);
		Input.axes ["Horizontal"] = -0.5f;
		Level.Run (2f);
		Input.axes ["Horizontal"] = 0f;
		Console.WriteLine ("Joystick left: car at " + player.transform.position);
		Console.WriteLine ("On the track: " + GameObject.FindGameObjectsWithTag ("Enemy").Length + " hazards, " + GameObject.FindGameObjectsWithTag ("Bonuses").Length + " bonuses");

		// Trigger sends OnTriggerEnter to both objects, first the coin and then the player.
		Host.Trigger (Level.Spawned ("Coin(Clone)"), player);
		Level.Run (0.1f);
		Console.WriteLine ("Coin reaches the car: coin text \"" + game.coinText.text + "\"");
		Level.Run (0.5f);
		Console.WriteLine ("Score " + game.scoreText.text);

		Host.Trigger (Level.Spawned ("Shield pickup(Clone)"), player);
		Level.Run (0.1f);
		Console.WriteLine ("Shield pickup: bonus text \"" + game.bonusText.text + "\", shield up: " + (GameObject.Find ("Shield(Clone)") != null));

		var before = game.scoreText.text;
		GameObject dodged;
		// Waits, with no limit, for any Enemy more than 2 units behind the car in z, meaning one
		// the car has passed.
		while ((dodged = GameObject.FindGameObjectsWithTag ("Enemy").FirstOrDefault (h => h.transform.position.z < player.transform.position.z - 2f)) == null) {
			Level.Run (0.1f);
		}
		// exit: true sends OnTriggerExit to both the boundary and the hazard.
		Host.Trigger (GameObject.Find ("Boundary"), dodged, exit: true);
		Level.Run (0.5f);
		Console.WriteLine ("A dodged hazard leaves the boundary: score " + before + " -> " + game.scoreText.text);

		Host.Trigger (Level.Spawned ("Hazard(Clone)"), player);
		Level.Run (0.1f);
		Console.WriteLine ("An enemy reaches the car: \"" + game.gameOverText.text.Replace ("\n", " / ") + "\"");
		Level.Run (8f);
		Console.WriteLine ("Score " + game.scoreText.text + ", coins " + game.coinsText.text + ", " + game.highscoreText.text);
		// Fill left these button objects inactive, so only the ones the scripts have shown are
		// listed. If none are, "none yet" is printed.
		var buttons = new[] { game.restartButton, game.backButton, game.shareButton, game.rateQuestion, game.bonusCoinButton }.Where (b => b.activeSelf).Select (b => b.name);
		Console.WriteLine ("Buttons up: " + string.Join (", ", buttons.DefaultIfEmpty ("none yet")));
	}
}
