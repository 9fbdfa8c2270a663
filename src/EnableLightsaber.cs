/*
 * Pickup that, on contact with a Player or Bolt, enables the RespawnerScript on the object named
 * Player and makes the object named saber visible. It also sets the bonus text when the controller
 * has one. Unlike the drift and shield pickups, it does not check whether the bonus is already
 * active, so every contact repeats the same steps.
 */
using UnityEngine;

public class EnableLightsaber : MonoBehaviour {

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

       
		if (other.tag == "Player") {
			
			GameObject.Find("Player").GetComponent<RespawnerScript> ().enabled = true;

            GameObject.Find("saber").GetComponent<MeshRenderer>().enabled = true;

            // Only the text field is checked here, so gameController itself must have been found
            // at Start.
            if (gameController.bonusText != null)
            {
                gameController.bonusText.text = "Lasersaaabeeer!!!!";
            }
		}

        if (other.tag == "Bolt")
        {


            GameObject.Find("Player").GetComponent<RespawnerScript>().enabled = true;
            GameObject.Find("saber").GetComponent<MeshRenderer>().enabled = true;

            if (gameController.bonusText != null)
            {
                gameController.bonusText.text = "Lasersaaabeeer!!!!";
            }
        }   
	}
}
