/*
 * Removes any collider that leaves this trigger volume, using the GameController found by tag at
 * Start to award scoreValue beforehand.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour
{
	public int scoreValue;
	private GameController gameController;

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
	}
	void OnTriggerExit(Collider other) 
	{
		// Score is added only while some Player-tagged object exists, so exits after the player is
		// gone award nothing.
		if (GameObject.FindGameObjectWithTag ("Player") != null)
		{
			gameController.AddScore (scoreValue);
		}
		Destroy (other.gameObject);
	}
}
