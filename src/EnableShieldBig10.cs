/*
 * Pickup that enables the ShieldBig10SpawnerScript on the object named Player whenever a Player or
 * Bolt collider enters it. It writes the bonus text only when the controller has one and never
 * calls BonusesText.
 */
using UnityEngine;

public class EnableShieldBig10 : MonoBehaviour {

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
			
			// There is no guard against an already enabled spawner, so a repeat contact leaves it
			// enabled and only rewrites the message. Setting enabled to true again does not rerun
			// OnEnable.
			GameObject.Find("Player").GetComponent<ShieldBig10SpawnerScript> ().enabled = true;
            if (gameController.bonusText != null)
            {
                gameController.bonusText.text = "BIG and BAD activated!";
            }
		}

        // A Bolt collects the pickup the same way the player does.
        if (other.tag == "Bolt")
        {


            GameObject.Find("Player").GetComponent<ShieldBig10SpawnerScript>().enabled = true;
            if (gameController.bonusText != null)
            {
                gameController.bonusText.text = "BIG and BAD activated!";
            }
        }
    }
}
