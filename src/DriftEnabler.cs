/*
 * Pickup that turns on the DriftBonus component of the object named Player when a Player or Bolt
 * collider enters it, and sets the bonus text through the GameController. It acts only while that
 * bonus is not already enabled, so a running bonus is never restarted early.
 */
using UnityEngine;

public class DriftEnabler : MonoBehaviour {

    private GameController gameController;

    void Start()
    {
        // FindGameObjectsWithTag returns an empty array rather than null when nothing matches, so
        // the controller lookup runs on every Start.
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

        if (other.tag == "Player" && !(GameObject.Find("Player").GetComponent<DriftBonus>().enabled)) {
		
			GameObject.Find("Player").GetComponent<DriftBonus> ().enabled = true;

			gameController.bonusText.text = "DRIFT KIIIING !!!1! one!!!";

		}

        if (other.tag == "Bolt" && !(GameObject.Find("Player").GetComponent<DriftBonus>().enabled))
        {

            GameObject.Find("Player").GetComponent<DriftBonus>().enabled = true; 

            gameController.bonusText.text = "DRIFT KIIIING !!!1! one!!!";
		}
	}
}
