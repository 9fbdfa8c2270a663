using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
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

	protected static void Run (float seconds, float dt = 0.02f)
	{
		for (int i = (int)Math.Round (seconds / dt); i > 0; i--) {
			Host.Step (dt);
		}
	}

	protected static bool Shown (GameObject g)
	{
		return g.activeSelf;
	}
}
