/*
 * Pickup that enables the ShieldSpawnerScript on the object named Player when a Player or Bolt
 * collider enters, then sets the bonus text and calls BonusesText.
 */
using UnityEngine;

public class EnableShield : MonoBehaviour {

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

        
        // The enabled check makes a second pickup do nothing while the shield spawner is still on,
        // so the message and the BonusesText call are not repeated either.
        if (other.tag == "Player" && !(GameObject.Find("Player").GetComponent<ShieldSpawnerScript>().enabled))
        { //действие при столкновении с игроком
			
			GameObject.Find("Player").GetComponent<ShieldSpawnerScript>().enabled = true;

			gameController.bonusText.text = "To Protect and Serve!";
            gameController.BonusesText();
        }

        // A Bolt collects the pickup exactly as the player does.
        if (other.tag == "Bolt" && !(GameObject.Find("Player").GetComponent<ShieldSpawnerScript>().enabled))
        {


            GameObject.Find("Player").GetComponent<ShieldSpawnerScript>().enabled = true;

            gameController.bonusText.text = "To Protect and Serve!";
            gameController.BonusesText();
        }
    }
}
