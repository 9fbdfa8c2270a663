/*
 * Shows the saved coin total as "$: n", and creates the "coins" key with 0 when it is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{
	public Text coinsText;
	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.HasKey ("coins")) {
			coinsText.text = "$: " + PlayerPrefs.GetInt("coins");
		} else {
			PlayerPrefs.SetInt ("coins", 0);
			coinsText.text = "$: " + PlayerPrefs.GetInt("coins");
		}
	}
}
