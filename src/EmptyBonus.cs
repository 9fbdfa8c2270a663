/*
 * Pickup with no effect. A Player or Bolt entering it only shows an "empty" message and calls
 * BonusesText on the GameController found at Start.
 */
using UnityEngine;

public class EmptyBonus : MonoBehaviour {

    private GameController gameController;

    void Start()
    {
        // This compares an array with null, and FindGameObjectsWithTag returns an empty array
        // rather than null, so the lookup always proceeds.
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


        if (other.tag == "Player")
        {				
			
			gameController.bonusText.text = "It has nothing! It's empty!!! :(";
            gameController.BonusesText();
        }

        if (other.tag == "Bolt")
        {
          

            gameController.bonusText.text = "It has nothing! It's empty!!! :(";
            gameController.BonusesText();
        }
    }
}
