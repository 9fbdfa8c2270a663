/*
 * Shows a loading message and immediately loads the CarSelect scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoToCarSelect : MonoBehaviour {
	public Text loading;
	// Use this for initialization
	void Start () {
		loading.text = "Loading...";
		Application.LoadLevel ("CarSelect");
	}
}
