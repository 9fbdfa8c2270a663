global using static Level;
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from an empty scene and empty PlayerPrefs, and reads what the game prints.
public abstract class SceneTest
{
	protected readonly StringWriter output = new StringWriter ();

	protected SceneTest ()
	{
		Host.Reset ();
		Console.SetOut (output);
	}

	protected static void Press (KeyCode key)
	{
		Input.keysDown.Add (key);
		Host.Step (0.02f);
	}

	// A script on its own object, its unset UI fields filled as the scene would.
	protected static T Script<T> (string name = null) where T : Component, new()
	{
		var g = new GameObject (name ?? typeof (T).Name);
		g.SetActive (false);
		var script = g.AddComponent<T> ();
		Level.Fill (script);
		g.SetActive (true);
		return script;
	}

	// Races until an enemy reaches the car and the game over screen is the one wanted: the game
	// picks it at random.
	protected static GameController GameOver (Func<GameController, bool> wanted, Action setup = null)
	{
		while (true) {
			Host.Reset ();
			setup?.Invoke ();
			var game = Level.Race ();
			Run (1.1f);
			Host.Trigger (GameObject.FindWithTag ("Enemy"), game.player);
			Run (6f);
			if (wanted (game)) {
				return game;
			}
		}
	}

	protected static bool Shown (GameObject g)
	{
		return g.activeSelf;
	}
}
