// Stand-in for the analytics plug-in's GoogleAnalytics script: it registers itself as instance
// when it comes into the scene, and LogScreen records and prints the screen's name.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;
	public string screen;

	void Awake ()
	{
		instance = this;
	}

	public void LogScreen (string title)
	{
		screen = title;
		Debug.Log ("Analytics screen: " + title);
	}
}
