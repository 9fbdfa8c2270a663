/*
 * Drives the racing level through the test host and checks what it does. Each test feeds fake
 * input, steps simulated time, then checks steering by joystick and tilt, spawned waves and the
 * score, and the game over screens, one of which is chosen at random. It also covers the tutorial
 * and rating flags kept in PlayerPrefs, pausing, restarting, going back to the menu, sharing, and
 * the ad wrappers' printed log. Each test starts from the clean scene the SceneTest constructor
 * sets up, and calls Host.Reset itself whenever it needs a second fresh race. Results are read
 * back from UI text, object activity, rigidbody state, PlayerPrefs and the console output captured
 * in output.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
	/// <summary>
	/// Builds the race level and steps one 0.02 s frame, so the scene has run a frame before
	/// anything is checked.
	/// </summary>
	static GameController Race ()
	{
		var game = Level.Race ();
		Host.Step (0.02f);
		return game;
	}

	/// <summary>
	/// Finds one live hazard clone by its instance name through Spawned.
	/// </summary>
	static GameObject Enemy ()
	{
		return Spawned ("Hazard(Clone)");
	}

	static int Score (GameController game)
	{
		return int.Parse (game.scoreText.text.Substring (2));
	}

	/// <summary>
	/// Counts the literal occurrences of part in text; escaping stops characters such as '.' in
	/// part from acting as regex syntax.
	/// </summary>
	static int Count (string text, string part)
	{
		return Regex.Matches (text, Regex.Escape (part)).Count;
	}

	[Fact]
	public void JoystickSteersTheCarWithinTheTrackAndBanksIt ()
	{
		var game = Race ();
		var body = game.player.GetComponent<Rigidbody> ();
		Input.axes ["Horizontal"] = 1f;
		Run (0.1f);
		// After 0.1 s of full right input the sideways velocity is 10, and the body is turned 10°
		// about y and banked -20° about z.
		Assert.Equal (10f, body.velocity.x, 3);
		var bank = Quaternion.Euler (0f, 10f, -20f);
		// Quaternions are compared component by component with a 1e-4 tolerance, since float
		// rotations won't match exactly.
		Assert.Equal (new[] { bank.x, bank.y, bank.z, bank.w }, new[] { body.rotation.x, body.rotation.y, body.rotation.z, body.rotation.w }, (a, b) => Math.Abs (a - b) < 1e-4);
		Run (2f);
		// Two more seconds at 10 units/s would carry x well past 4, so this range shows the car is
		// held near the right edge of the track.
		Assert.InRange (body.position.x, 4f, 4.21f);
		// With both axes reversed the car ends with x between -4.21 and -4 and z between -2.21 and
		// -2, and y stays at 0.
		Input.axes ["Vertical"] = -3f;
		Input.axes ["Horizontal"] = -1f;
		Run (3f);
		Assert.InRange (body.position.x, -4.21f, -4f);
		Assert.InRange (body.position.z, -2.21f, -2f);
		Assert.Equal (0f, body.position.y);
	}

	[Fact]
	public void TiltSteersFromThePoseTheDeviceHadAtTheStart ()
	{
		// The pose is set before the level is built, so this reading is the one the tilt is
		// measured from.
		Input.acceleration = new Vector3 (0f, -0.6f, -0.8f);
		var game = Level.Race ();
		GameObject.FindWithTag ("ControllSettings").GetComponent<ControllSettings> ().SensorControll ();
		var body = game.player.GetComponent<Rigidbody> ();
		var drive = game.player.GetComponent<PlayerController> ();
		Run (0.1f);
		// With the pose unchanged the car stays still, and the joystick is hidden under sensor
		// control.
		Assert.Equal (0f, body.velocity.magnitude, 3);
		Assert.False (Shown (drive.joystick));
		// Turning the start gravity vector 30° about y is read as a tilt: the car moves left
		// faster than 5 units/s and speed reads 35.
		Input.acceleration = Quaternion.Euler (0f, 30f, 0f) * new Vector3 (0f, -0.6f, -0.8f);
		Run (0.1f);
		Assert.True (body.velocity.x < -5f);
		Assert.Equal (35f, drive.speed);
	}

	[Fact]
	public void DestroyedCarSwitchesTheDamageIndicatorsOn ()
	{
		var game = Race ();
		var drive = game.player.GetComponent<PlayerController> ();
		// The game over indicator is switched on first, so the test can see it switched off once
		// the car is gone.
		drive.forDamageIndicatorAtGameOver.SetActive (true);
		Assert.False (Shown (drive.forDamageIndicator) || Shown (drive.forDamageText));
		UnityEngine.Object.Destroy (game.player);
		Host.Step (0.02f);
		Assert.True (Shown (drive.forDamageIndicator) && Shown (drive.forDamageText));
		Assert.False (Shown (drive.forDamageIndicatorAtGameOver));
	}

	[Fact]
	public void RaceSpawnsWavesAndCountsTheScoreUp ()
	{
		var game = Race ();
		Assert.Equal ("x 0", game.scoreText.text);
		Assert.Equal ("Top: 0", game.highscoreText.text);
		// At score 0, three seconds give four hazards, each moving at z velocity -5 within x of -4
		// to 4, plus four coins.
		Run (3f);
		var hazards = GameObject.FindGameObjectsWithTag ("Enemy");
		Assert.Equal (4, hazards.Length);
		Assert.All (hazards, h => Assert.Equal (-5f, h.GetComponent<Rigidbody> ().velocity.z));
		Assert.All (hazards, h => Assert.InRange (h.transform.position.x, -4f, 4f));
		Assert.Equal (4, GameObject.FindGameObjectsWithTag ("Bonuses").Count (b => b.name == "Coin(Clone)"));
		Run (10f);
		Assert.NotNull (GameObject.Find ("Shield pickup(Clone)"));
		Assert.True (GameObject.Find ("Rock(Clone)").GetComponent<Rigidbody> ().angularVelocity.magnitude > 0f);

		var boundary = GameObject.Find ("Boundary");
		var leaving = Enemy ();
		// A hazard leaving the boundary trigger is removed, and this adds nothing to the score.
		Host.Trigger (boundary, leaving, exit: true);
		Host.Trigger (GameObject.Find ("Coin(Clone)"), game.player);
		var bolt = UnityEngine.Object.Instantiate (GameObject.Find ("Player").GetComponent<WeaponController> ().shot, Vector3.zero, Quaternion.identity);
		// Destroy takes effect only at the end of the frame, so if Enemy() still returns the
		// leaving hazard, the next enemy in the list is used instead.
		var shot = Enemy () == leaving ? GameObject.FindGameObjectsWithTag ("Enemy") [1] : Enemy ();
		Host.Trigger (shot, bolt);
		Host.Step (0.02f);
		Assert.True (leaving == null && shot == null && bolt == null);
		// After one frame the coin pickup and the shot hazard together bring the score to 3.
		Assert.Equal ("x 3", game.scoreText.text);
		Run (0.5f);
		Assert.Equal ("x 7", game.scoreText.text);
		Assert.NotNull (game.player);

		// A hundred points bring the hazards and the coins faster than a score of 0 does.
		Host.Reset ();
		game = Race ();
		// In numbers, the four hazards and four coins that took 3 s at score 0 now arrive within
		// 2.3 s.
		game.AddScore (100);
		Run (2.3f);
		Assert.Equal (4, GameObject.FindGameObjectsWithTag ("Enemy").Length);
		Assert.Equal (4, GameObject.FindGameObjectsWithTag ("Bonuses").Count (b => b.name == "Coin(Clone)"));
	}

	[Fact]
	public void TutorialShowsOnAFirstRunOrAfterARaceWithNoScore ()
	{
		var game = Race ();
		// A first race with empty PlayerPrefs stores highscore 0 and rate 2.
		Assert.Equal (0, PlayerPrefs.GetInt ("highscore"));
		Assert.Equal (2, PlayerPrefs.GetInt ("rate"));
		// The intro message holds at 2.9 s and clears by 3.1 s, when the tutorial appears.
		Run (2.9f);
		Assert.Equal ("Collect As Manny Coins As You Can!", game.bonusText.text);
		Assert.False (Shown (game.tutorial));
		Run (0.2f);
		Assert.Equal ("", game.bonusText.text);
		Assert.True (Shown (game.tutorial));

		Host.Reset ();
		// With a stored top score of 5, the tutorial stays hidden on this run.
		PlayerPrefs.SetInt ("highscore", 5);
		game = Race ();
		Run (4f);
		Assert.Equal ("Top: 5", game.highscoreText.text);
		Assert.False (Shown (game.tutorial));
		var enemy = Enemy ();
		// A scoreValue of 0 makes the race end without points, and that stores tutorial = 1.
		enemy.GetComponent<DestroyByContact> ().scoreValue = 0;
		Host.Trigger (enemy, game.player);
		Run (0.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("tutorial"));

		Host.Reset ();
		PlayerPrefs.SetInt ("highscore", 5);
		// With the flag set, the tutorial shows again despite the top score, and the flag is
		// cleared to 0.
		PlayerPrefs.SetInt ("tutorial", 1);
		game = Race ();
		Run (3.1f);
		Assert.True (Shown (game.tutorial));
		Assert.Equal (0, PlayerPrefs.GetInt ("tutorial"));
	}

	[Fact]
	public void EnemyReachingTheCarEndsTheRace ()
	{
		// The 10 stored coins become 12 after one pickup and the crash.
		PlayerPrefs.SetInt ("coins", 10);
		var game = Race ();
		Host.Trigger (Spawned ("Coin(Clone)"), game.player);
		Host.Trigger (Enemy (), game.player);
		Host.Step (0.02f);
		Assert.Equal ("Game Over\nRest in Pixels", game.gameOverText.text);
		Assert.Equal (1f, game.flash.alpha);
		Assert.True (game.player == null);
		// In the crash frame the flash is full, the car is gone, the end panels show and the
		// in-race controls are hidden.
		Assert.True (Shown (game.newTopText) && Shown (game.background) && Shown (game.money));
		Assert.False (Shown (game.touchPad) || Shown (game.shieldButton) || Shown (game.pauseButton));
		Run (0.1f);
		// A tenth of a second later the flash is back to 0, and the new top score of 1 and the
		// coin total are saved and shown.
		Assert.Equal (0f, game.flash.alpha);
		Assert.Equal (1, PlayerPrefs.GetInt ("highscore"));
		Assert.Equal ("Top: 1", game.highscoreText.text);
		Assert.Equal (12, PlayerPrefs.GetInt ("coins"));
		Assert.Equal ("$: 12", game.coinsText.text);
		Run (0.5f);
		var newTop = game.newTopText.GetComponent<UnityEngine.UI.Text> ();
		// The NEW label blinks: it is blank 0.6 s after the crash and reads NEW half a second
		// later.
		Assert.Equal ("", newTop.text);
		Run (0.5f);
		Assert.Equal ("NEW", newTop.text);
		Run (5f);
		Assert.NotNull (GameObject.Find ("Song(Clone)"));
		Assert.Contains ("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID: shown", output.ToString ());
		Assert.Contains ("at Bottom: loaded and shown", output.ToString ());
		// Only one of the three end screens is chosen at random, so any of them passes.
		Assert.True (Shown (game.restartButton) || Shown (game.rateQuestion) || GameObject.FindWithTag ("BonusCoin") != null);
	}

	[Fact]
	public void TopScoreIsKeptOnlyWhenBeaten ()
	{
		PlayerPrefs.SetInt ("highscore", 10);
		var game = Race ();
		// A crash at score 0 leaves the stored 10 in place and shows no NEW label.
		Host.Trigger (Enemy (), game.player);
		Run (0.1f);
		Assert.Equal (10, PlayerPrefs.GetInt ("highscore"));
		Assert.Equal ("Top: 10", game.highscoreText.text);
		Assert.False (Shown (game.newTopText));
	}

	static int Picked (GameController game)
	{
		// Reads the private randomRate field by reflection; a value of 3 is what selects the
		// rating question below.
		return (int)typeof (GameController).GetField ("randomRate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (game);
	}

	[Fact]
	public void RateFlagDecidesWhetherGameOverAsksForARating ()
	{
		// Each tuple is the stored rate flag, whether the question shows, and the flag afterwards.
		// A flag of 2 asks and stays 2, 1 never asks and stays 1, and 0 doesn't ask but is set
		// back to 2.
		foreach (var (flag, asks, after) in new[] { (2, true, 2), (1, false, 1), (0, false, 2) }) {
			// The setup runs after each reset, so the flag is in place before the level reads it.
			// GameOver retries until randomRate is 3.
			var game = GameOver (g => Picked (g) == 3, () => PlayerPrefs.SetInt ("rate", flag));
			Assert.Equal (asks, Shown (game.rateQuestion));
			// Without the question, the normal end screen with its restart, back and share buttons
			// and the game over text is shown instead.
			Assert.Equal (!asks, Shown (game.restartButton) && Shown (game.backButton) && Shown (game.shareButton));
			Assert.Equal (asks ? "" : "Game Over\nRest in Pixels", game.gameOverText.text);
			Assert.Equal (after, PlayerPrefs.GetInt ("rate"));
		}
	}

	[Fact]
	public void BonusCoinAwardsCoinsThenShowsTheGameOverScreen ()
	{
		var game = GameOver (g => Shown (g.bonusCoinButton));
		Assert.False (Shown (game.restartButton));
		var coins = PlayerPrefs.GetInt ("coins");
		var bonus = Script<BonusCoinScript> ();
		// The helper object gets the race's explosion and button, so Touched acts on the scene's
		// own bonus button.
		bonus.coinExplosion = game.explosion;
		bonus.bonusButton = game.bonusCoinButton;
		bonus.Touched ();
		game.BonusDisabler ();
		game.AddScoreBonus (0);
		int won = PlayerPrefs.GetInt ("bonuscoins");
		// The amount won is read back from bonuscoins, lies between 0 and 20, and is added to the
		// coin total.
		Assert.InRange (won, 0, 20);
		Assert.Equal (coins + won, PlayerPrefs.GetInt ("coins"));
		Assert.StartsWith ("$: " + won + " ", bonus.bonusText.text);
		Assert.False (Shown (bonus.bonusButton));
		Assert.True (Shown (bonus.bonusTextBackground));
		Host.Step (0.02f);
		// After one frame no BonusCoin-tagged object is left.
		Assert.Null (GameObject.FindWithTag ("BonusCoin"));
		Run (3f);
		Assert.Equal ("Game Over\nRest in Pixels", game.gameOverText.text);
		Assert.True (Shown (game.restartButton) && Shown (game.backButton) && Shown (game.shareButton));
		// The bonus is also added to the score, so it reads 1 plus the amount won.
		Assert.Equal ("x " + (1 + won), game.scoreText.text);
	}

	[Fact]
	public void BonusCoinHasAMessageForEachAmount ()
	{
		var bonus = Script<BonusCoinScript> ();
		bonus.coinExplosion = Host.Prefab ("Explosion");
		// Each draw needs a fresh BonusCoin object, because the touched one is gone after a frame.
		var messages = Enumerable.Range (0, 400).Select (i => {
			Level.Make ("Bonus Coin", "BonusCoin");
			bonus.Touched ();
			Host.Step (0.02f);
			return bonus.bonusText.text;
		}).Distinct ().ToList ();
		// 400 draws give 21 distinct texts, one for each amount from 0 to 20.
		Assert.Equal (21, messages.Count);
		Assert.Contains ("$: 0 HA HA HA. Better luck next time", messages);
		Assert.Contains ("$: 1 PFF... Only ONE", messages);
		Assert.Contains ("$: 20 MAXIMUM BONUS !", messages);
	}

	[Fact]
	public void PauseFreezesTheRaceUntilResumed ()
	{
		var game = Race ();
		var hazard = Enemy ();
		game.PauseMenu ();
		var at = hazard.transform.position.z;
		var spawned = GameObject.FindGameObjectsWithTag ("Enemy").Length;
		Run (3f);
		// While paused for 3 s the hazard doesn't move and no new enemies spawn.
		Assert.Equal (at, hazard.transform.position.z);
		Assert.Equal (spawned, GameObject.FindGameObjectsWithTag ("Enemy").Length);
		Assert.True (AudioListener.pause && Shown (game.quitMenu) && !Shown (game.pauseButton) && !Shown (game.shieldButton));
		Assert.False (game.bonusText.enabled || game.coinText.enabled);
		// After resuming, one second is enough for the hazard to move toward -z and for audio and
		// controls to return.
		game.PauseMenuNo ();
		Run (1f);
		Assert.True (hazard.transform.position.z < at);
		Assert.False (AudioListener.pause || Shown (game.quitMenu));
		Assert.True (Shown (game.pauseButton) && Shown (game.shieldButton) && game.bonusText.enabled);
	}

	[Fact]
	public void RestartRetexturesTheRoadAndReloadsTheLevel ()
	{
		// Level index 4 is set so the reload can be seen to keep the same index.
		Application.loadedLevel = 4;
		var game = Race ();
		var road = Level.Make ("Road", "Road");
		// DontDestroy keeps the road across the reload, while the game controller is destroyed.
		road.AddComponent<DontDestroy> ();
		var surface = Level.Make ("Surface", "Untagged", road);
		var random = surface.AddComponent<RandomTexture> ();
		surface.AddComponent<MeshRenderer> ();
		// There are two textures and two bump maps, and the bump map applied must be the one at
		// the chosen texture's index.
		random.textures = new[] { new Texture2D (), new Texture2D () };
		random.bumpmaps = new[] { new Texture2D (), new Texture2D () };
		Host.Step (0.02f);
		game.RestartGame ();
		Host.Step (0.02f);
		var material = surface.GetComponent<Renderer> ().sharedMaterial;
		int picked = Array.IndexOf (random.textures, material.GetTexture ("_MainTex"));
		Assert.InRange (picked, 0, 1);
		Assert.Same (random.bumpmaps [picked], material.GetTexture ("_BumpMap"));
		Assert.Contains ("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID: destroyed", output.ToString ());
		Assert.Equal (4, Application.loadedLevel);
		Assert.True (game == null && road != null);
	}

	[Fact]
	public void BackToMenuFromTheRaceLoadsMainMenu ()
	{
		var game = Race ();
		var road = Level.Make ("Road", "Road");
		road.AddComponent<DontDestroy> ();
		var settings = GameObject.Find ("ControllSettings");
		settings.AddComponent<DontDestroy> ();
		Host.Step (0.02f);
		game.PauseMenu ();
		// BackToMenu called while paused shows Loading... and restores timeScale to 1 before the
		// next frame.
		game.BackToMenu ();
		Assert.Equal ("Loading...", game.loadingText.text);
		Assert.Equal (1f, Time.timeScale);
		Host.Step (0.02f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// Loading MainMenu removes even the DontDestroy objects, and audio is no longer paused.
		Assert.True (road == null && settings == null && !AudioListener.pause);
	}

	[Fact]
	public void ShareOpensTheShareAddressWithTheScore ()
	{
		var game = Race ();
		Host.Trigger (Enemy (), game.player);
		Run (0.5f);
		game.Share ();
		// The opened address must end in score=1: followed by one digit from 1 to 9.
		Assert.Matches (@"^https://facebook\.com/sharer/sharer\.php\?u=http://share\.example/share_pixelracing3d\.php\?score=1:[1-9]$", Application.openedURL);
	}

	[Fact]
	public void AdsLoadShowHideAndAreDestroyed ()
	{
		var top = Level.Make ("Banner Top").AddComponent<Ads_Banner_Top> ();
		Script<EnableBannerAtTutorial> ().bannerTop = top.gameObject;
		var bottom = Level.Make ("Banner Bottom").AddComponent<Ads_Banner_Bottom> ();
		var interstitial = Level.Make ("Interstitial").AddComponent<Ads_Interstitial> ();
		Host.Step (0.02f);
		// After one frame the screen is portrait, the top banner has loaded and shown, and the
		// interstitial has loaded.
		Assert.Equal (ScreenOrientation.Portrait, Screen.orientation);
		Assert.Contains ("Banner YOUR_BANNER_AD_UNIT_ID at Top: loaded and shown", output.ToString ());
		Assert.Contains ("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID: loaded", output.ToString ());
		bottom.ShowBannerBottom ();
		Assert.Contains ("at Bottom: loaded and shown", output.ToString ());
		top.Destroy ();
		top.enabled = false;
		bottom.enabled = false;
		// Destroying and then disabling the top banner leave two hidden lines for it, and
		// disabling the bottom banner leaves one.
		Assert.Equal (2, Count (output.ToString (), "at Top: hidden"));
		Assert.Equal (1, Count (output.ToString (), "at Bottom: hidden"));
		interstitial.Show ();
		Assert.Contains ("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID: shown", output.ToString ());
		interstitial.Restart ();
		interstitial.Show ();
		// After Restart a second Show logs nothing, so ': shown' appears only once; the top
		// banner's 'loaded and shown' doesn't match it.
		Assert.Equal (1, Count (output.ToString (), ": shown"));
		Assert.Contains ("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID: destroyed", output.ToString ());
	}
}
