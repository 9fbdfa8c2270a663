/*
 * Pickup that, on contact with a Player or Bolt, enables the WeaponController on the object named
 * Player and makes the object named gun visible. It also sets the bonus text when the controller
 * has a text field.
 */
using UnityEngine;

public class EnableSpaceShooter : MonoBehaviour {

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
			
			// No already-enabled check is made, so repeated pickups simply re-enable the weapon
			// and rewrite the message.
			GameObject.Find("Player").GetComponent<WeaponController>().enabled = true ;

            GameObject.Find("gun").GetComponent<MeshRenderer>().enabled = true;

            if (gameController.bonusText != null)
            {
                gameController.bonusText.text = "Space Shooooteeeer!!!!";
            }
        }

        if (other.tag == "Bolt")
        {


            GameObject.Find("Player").GetComponent<WeaponController>().enabled = true;

            // The gun is looked up by name, so exactly one active object named gun must exist, or
            // the lookup finds the wrong one or none.
            GameObject.Find("gun").GetComponent<MeshRenderer>().enabled = true;

            if (gameController.bonusText != null)
            {
                gameController.bonusText.text = "Space Shooooteeeer!!!!";
            }
        }
    }
}
