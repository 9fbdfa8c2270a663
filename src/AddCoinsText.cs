/*
 * When the player or a bolt enters this pickup's trigger, sets the GameController's coin text to
 * "+1" and calls CoinsText on it. Start finds the controller by its tag.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class AddCoinsText : MonoBehaviour
{
    private GameController gameController;
    private BonusCollider bonusCollider;
    void Start()
    {
        // If no object carries the GameController tag, gameController stays null.
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        GameObject bonusesObject = GameObject.FindWithTag("Bonuses");
        if (bonusesObject != null)
        {
            bonusCollider = bonusesObject.GetComponent<BonusCollider>();
        }
		
    }
	
	
	/* Event OnTrigger for changing CoinText information, when the player collects it */
    void OnTriggerEnter(Collider other)
    {
      if (other.tag == ("Player"))
        {
			gameController.coinText.text = "+1";
        gameController.CoinsText();
			

			
	            return;
        }
      // A bolt hit gives the same result as the player touching the pickup.
      if (other.tag == ("Bolt"))
        {
			gameController.coinText.text = "+1";
        gameController.CoinsText();
			
	            return;
        }
   
    }
}
