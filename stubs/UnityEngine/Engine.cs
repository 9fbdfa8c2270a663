// Stand-in for Unity's engine services: Application, PlayerPrefs (in memory for the run), Input,
// Screen, Time, Debug (standard output), AudioListener, the enums the scripts test, and
// AndroidJavaObject, which has no Java VM behind it here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get; set; }

		public static int loadedLevel { get; set; }

		public static string loadedLevelName { get; set; }

		public static string openedURL { get; set; }

		public static void LoadLevel (string name)
		{
			Host.level = name;
		}

		public static void LoadLevel (int index)
		{
			Host.level = index;
		}

		internal static void Loaded (object level)
		{
			if (level is int index) {
				loadedLevel = index;
			} else {
				loadedLevelName = (string)level;
			}
		}

		public static void OpenURL (string url)
		{
			openedURL = url;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return values.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static Vector3 acceleration { get; set; }

		public static float GetAxis (string axisName)
		{
			// Returns the set value at once, unlike Unity's keyboard-driven axes, which ease
			// toward the input.
			return axes.GetValueOrDefault (axisName);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}
	}

	public static class Screen
	{
		public static int width { get; set; }

		public static int height { get; set; }

		public static ScreenOrientation orientation { get; set; }

		public static int sleepTimeout { get; set; }
	}

	public static class Time
	{
		public static float time { get { return (float)Host.time; } }

		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; }

		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		LandscapeLeft = 3,
		AutoRotation = 5
	}

	/// <summary>
	/// The numbers differ from Unity's, so the default value here, which Host.Reset sets, is
	/// LinuxPlayer.
	/// </summary>
	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer,
		Android,
		WSAPlayerX86,
		WSAPlayerX64,
		WSAPlayerARM,
		WP8Player,
		MetroPlayerX86 = WSAPlayerX86,
		MetroPlayerX64 = WSAPlayerX64,
		MetroPlayerARM = WSAPlayerARM
	}

	public class AndroidJavaObject
	{
		public T Call<T> (string methodName, params object[] args)
		{
			throw new NotSupportedException ("No Java VM here: " + methodName);
		}

		public void Call (string methodName, params object[] args)
		{
			throw new NotSupportedException ("No Java VM here: " + methodName);
		}
	}
}
