/*
 * Shield reload pickup with a 3x charge. When the player or a bolt enters its trigger, it posts a
 * bonus message through the game controller. It then resets the player's shield button counter and
 * label and shows the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Reload : MonoBehaviour {
	
	private ShieldActivatorButton shieldActivatorButton;
	private GameController gameController;
	
	/// <summary>
	/// Both references are found once, by tag. The scene needs a GameController-tagged object with
	/// GameController and a Player-tagged object with ShieldActivatorButton. The empty branches
	/// leave a field null, and OnTriggerEnter uses both fields directly.
	/// </summary>
	void Start ()
	{
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
			if (gameControllerObject != null) 
			{
			gameController = gameControllerObject.GetComponent<GameController>();
			}
			if (gameController == null) 
			{
			}



		GameObject player = GameObject.FindWithTag ("Player");
			if (player != null) 
			{
			shieldActivatorButton = player.GetComponent<ShieldActivatorButton> ();
			}
			if (shieldActivatorButton == null) 
			{
			}
	}
	
	void Update ()
	{
		

	}
	
	
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player") {	

			gameController.bonusText.text = "Reloaded ! ! ! !";
			gameController.BonusesText();

			// count 0 restarts the shield counter, the label is set to 3x to match, and the button
			// is reactivated.
			shieldActivatorButton.count = 0;
			shieldActivatorButton.shieldButtonText.text = "3x";
			shieldActivatorButton.shieldButton.SetActive (true);

		
		}

		
		// A bolt reaching the pickup reloads exactly as the player touching it does.
		if (other.tag == "Bolt") {	

			gameController.bonusText.text = "Reloaded ! ! ! !";
			gameController.BonusesText();

			shieldActivatorButton.count = 0;
			shieldActivatorButton.shieldButtonText.text = "3x";
			shieldActivatorButton.shieldButton.SetActive (true);


		}
	}
	
}
