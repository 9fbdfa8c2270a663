/*
 * Pickup that enables the Shield10SpawnerScript on the object named Player when a Player or Bolt
 * collider enters and that script is not already on. It sets the bonus text only when the
 * controller has a text field assigned.
 */
using UnityEngine;

public class EnableShield10 : MonoBehaviour {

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

        
        // While the spawner is already enabled, nothing happens, so an active shield is neither
        // restarted nor announced again.
        if (other.tag == "Player" && !(GameObject.Find("Player").GetComponent<Shield10SpawnerScript>().enabled))
        { //действие при столкновении с игроком
			
			GameObject.Find("Player").GetComponent<Shield10SpawnerScript>().enabled = true;
            // Unlike EnableShield, this pickup never calls BonusesText, and a missing bonusText is
            // skipped rather than written to.
            if (gameController.bonusText != null)
            {
                gameController.bonusText.text = "Unlimited Shield for 10 Sec!!!!";
            }
		}

        if (other.tag == "Bolt" && !(GameObject.Find("Player").GetComponent<Shield10SpawnerScript>().enabled))
        {


            GameObject.Find("Player").GetComponent<Shield10SpawnerScript>().enabled = true;
            if (gameController.bonusText != null)
            {
                gameController.bonusText.text = "Unlimited Shield for 10 Sec!!!!";
            }
        }
    }
}
