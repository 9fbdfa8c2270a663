/*
 * Turns on the enemy-scaling bonus when a player or bolt touches this trigger. Start finds the
 * GameController by its tag. On contact, the script either adds an EnemyScaler to the object named
 * "Game Controller" or re-enables the one already there, and it shows a bonus message.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddScalerScript : MonoBehaviour
{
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

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player") {
			// The EnemyScaler check runs on the tagged controller, but the component is added
			// through the name lookup, so both lookups must reach the same object.
			if (gameController.GetComponent<EnemyScaler> () == null) {
				if (gameController.bonusText != null) {
					gameController.bonusText.text = "What are thoose?!";
				}
				GameObject.Find ("Game Controller").AddComponent<EnemyScaler> ();
			} else if (gameController.GetComponent<EnemyScaler>()) {
				gameController.bonusText.text = "What are thoose?!";
				GameObject.Find ("Game Controller").GetComponent<EnemyScaler> ().enabled = true;
			} 
		}
		if (other.tag == "Bolt") {
			if (gameController.GetComponent<EnemyScaler> () == null) {
				if (gameController.bonusText != null) {
					gameController.bonusText.text = "What are thoose?!";
				}
				GameObject.Find ("Game Controller").AddComponent<EnemyScaler> ();
			} else if (gameController.GetComponent<EnemyScaler>()) {
				gameController.bonusText.text = "What are thoose?!";
				GameObject.Find ("Game Controller").GetComponent<EnemyScaler> ().enabled = true;
			} 
		}
	}

}
