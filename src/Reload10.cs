/*
 * Shield reload pickup with a 10x charge. Contact from the player or a bolt shows the bonus
 * message through the game controller. It then resets the player's shield button counter to 0,
 * labels it 10x and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Reload10 : MonoBehaviour {
	
	private ShieldActivatorButton shieldActivatorButton;
	private GameController gameController;
	
	/// <summary>
	/// The scene needs a GameController-tagged object with GameController and a Player-tagged
	/// object with ShieldActivatorButton. The empty branches leave a missing field null, and
	/// OnTriggerEnter uses both fields directly.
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
			
			// Only the label shows 10x; this method just sets count to 0.
			shieldActivatorButton.count = 0;
			shieldActivatorButton.shieldButtonText.text = "10x";
			shieldActivatorButton.shieldButton.SetActive (true);
			
		}
		
		
		// A bolt reaching the pickup gives the same reload as the player touching it.
		if (other.tag == "Bolt") {
			
			
			gameController.bonusText.text = "Reloaded ! ! ! !";
			gameController.BonusesText();

			shieldActivatorButton.count = 0;
			shieldActivatorButton.shieldButtonText.text = "10x";
			shieldActivatorButton.shieldButton.SetActive (true);
			
		}
	}
	
}
