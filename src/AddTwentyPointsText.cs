/*
 * Announces a twenty-point pickup. Start caches the GameController found by tag and the
 * BonusCollider on an object tagged "Bonuses". A player or bolt contact writes the message and
 * calls GameController.BonusesText.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddTwentyPointsText : MonoBehaviour
{
	private GameController gameController;
	private BonusCollider bonusCollider;

	// Use this for initialization
	void Start ()
	{
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null)
		{
			Debug.Log ("Cannot find GameController script.");
		}

		GameObject bonusControllerObject = GameObject.FindWithTag ("Bonuses");
		if (bonusControllerObject != null)
		{
			bonusCollider = bonusControllerObject.GetComponent <BonusCollider>();
		}
		if (bonusCollider == null)
		{
			Debug.Log ("Cannot find BonusCollider script.");
		}
	}

	void OnTriggerEnter (Collider other)
	{
		// Only the text changes here; this script adds no score.
		if (other.tag == "Player") {
			gameController.bonusText.text = "20 Extra Points"; 
			gameController.BonusesText ();
		} 
		if (other.tag == "Bolt") {
			gameController.bonusText.text = "20 Extra Points"; 
			gameController.BonusesText ();
		}
	}
}
