/*
 * Shows a loading message and immediately loads the SensorTutorial scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoToGame : MonoBehaviour {
	public Text loading;
	// Use this for initialization
	void Start () {
		loading.text = "Loading...";
		Application.LoadLevel ("SensorTutorial");
	}
}
