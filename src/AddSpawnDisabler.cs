/*
 * Pauses enemy spawning as a pickup. On contact with a player or bolt, it shows a message, copies
 * setStartWait into the EnemySpawnDisabler on the object named "Game Controller", and enables that
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddSpawnDisabler : MonoBehaviour
{
	/// <summary>
	/// This value is handed to EnemySpawnDisabler.startWait on every trigger.
	/// </summary>
	public float setStartWait;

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
			gameController.bonusText.text = "No enemies, no problems.";
			// The EnemySpawnDisabler must already exist, because it is fetched and never added.
			// startWait is set before the component is enabled.
			GameObject.Find ("Game Controller").GetComponent<EnemySpawnDisabler> ().startWait = setStartWait;
			GameObject.Find ("Game Controller").GetComponent<EnemySpawnDisabler> ().enabled = true;
		} 
		if (other.tag == "Bolt") {
			gameController.bonusText.text = "No enemies, no problems.";
			GameObject.Find ("Game Controller").GetComponent<EnemySpawnDisabler> ().startWait = setStartWait;
			GameObject.Find ("Game Controller").GetComponent<EnemySpawnDisabler> ().enabled = true;
		}
	}

}
