/*
 * Enables the PlayerScaler on the object named "Player" when the player or a bolt enters this
 * trigger. Start looks up the GameController by tag and logs a message if it is missing.
 */
using UnityEngine;

public class AddPlayerScalerScript : MonoBehaviour
{
		private GameController gameController;
    void Start()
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
	void OnTriggerEnter(Collider other)
    {
      if (other.tag == ("Player"))
		{
			// Enabling a PlayerScaler that is already on changes nothing, so repeated hits have no
			// extra effect.
			GameObject.Find("Player").GetComponent<PlayerScaler>().enabled = true;

	            return;
		}
      if (other.tag == ("Bolt"))
        {
			GameObject.Find("Player").GetComponent<PlayerScaler>().enabled = true;
	            return;
		}
    }
}
