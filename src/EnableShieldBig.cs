/*
 * Pickup that enables the ShieldBigSpawnerScript on the object named Player whenever a Player or
 * Bolt collider enters, then sets the bonus text and calls BonusesText.
 */
using UnityEngine;

public class EnableShieldBig : MonoBehaviour {

    private GameController gameController;

    void Start()
    {
        if (GameObject.FindGameObjectsWithTag("Player") != null)
        {
            GameObject gameControllerObject = GameObject.FindWithTag("GameController");
            if (gameControllerObject != null)
            {
                gameController = gameControllerObject.GetComponent<GameController>();
            }
            if (gameController == null)
            {
                Debug.Log("Cannot find GameController script.");
            }
        }
    }
    
    void OnTriggerEnter(Collider other) {

        
		if (other.tag == "Player") { //действие при столкновении с игроком
			
			// There is no check for an already enabled spawner. Setting enabled to true on an
			// enabled component does not call its OnEnable again, but the message and the
			// BonusesText call repeat on each contact.
			GameObject.Find("Player").GetComponent<ShieldBigSpawnerScript> ().enabled = true;

			gameController.bonusText.text = "Big and BadAss Shield!";
            gameController.BonusesText();
		}
        // A Bolt collects the pickup the same way the player does.
        if (other.tag == "Bolt")
        {


            GameObject.Find("Player").GetComponent<ShieldBigSpawnerScript>().enabled = true;

            gameController.bonusText.text = "Big and BadAss Shield!";
            gameController.BonusesText();
        }
    }
}
