using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Builds what a level's scene would give a script: each unset UI field gets a blank object.
public static class Level
{
	public static void Fill (Component script)
	{
		foreach (var f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue (script) != null) {
				continue;
			}
			var g = new GameObject (f.Name);
			if (f.FieldType == typeof (GameObject)) {
				g.AddComponent<Image> ();
				g.AddComponent<MeshRenderer> ();
				g.SetActive (false);
				f.SetValue (script, g);
			} else if (f.FieldType == typeof (Text)) {
				f.SetValue (script, g.AddComponent<Text> ());
			} else if (f.FieldType == typeof (Slider)) {
				f.SetValue (script, g.AddComponent<Slider> ());
			} else if (f.FieldType == typeof (AudioSource)) {
				f.SetValue (script, g.AddComponent<AudioSource> ());
			} else if (f.FieldType == typeof (CanvasGroup)) {
				f.SetValue (script, g.AddComponent<CanvasGroup> ());
			} else {
				Object.Destroy (g);
			}
		}
	}
}
