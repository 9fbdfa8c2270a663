/*
 * Shows "5 Extra Points" through the GameController's bonus text and calls BonusesText when the
 * player or a bolt enters this trigger. Start finds the controller by tag and the BonusCollider by
 * the "Bonuses" tag, logging a message when either one is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddFivePointsText : MonoBehaviour
{
    private GameController gameController;
    private BonusCollider bonusCollider;
    void Start()
    {
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        // A missing controller is only logged, so gameController can still be null when a trigger
        // fires.
        if (gameController == null)
        {
            Debug.Log("Cannot find GameController script.");
        }
        GameObject bonusesObject = GameObject.FindWithTag("Bonuses");
        if (bonusesObject != null)
        {
            bonusCollider = bonusesObject.GetComponent<BonusCollider>();
        }
        if (bonusCollider == null)
        {
            Debug.Log("Cannot find BonusCollider script.");
        }
		
    }
	
	
	/* Event OnTrigger for changing BonusText information, when the player collects it */
    void OnTriggerEnter(Collider other)
    {
      if (other.tag == ("Player"))
        {
			gameController.bonusText.text = "5 Extra Points";
        gameController.BonusesText();
			

	            return;
        }
      // A bolt hit shows the same message as the player touching the pickup.
      if (other.tag == ("Bolt"))
        {
			gameController.bonusText.text = "5 Extra Points";
        gameController.BonusesText();
			
	            return;
        }
   
    }
}
