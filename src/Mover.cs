/*
 * Launches the object forward once, at speed minus the game controller's scoreController.
 */
using UnityEngine;

public class Mover : MonoBehaviour
{
	public float speed;

	void Start ()
	{
		GetComponent<Rigidbody>().velocity = transform.forward * (speed - GameObject.Find("Game Controller").GetComponent<GameController>().scoreController);
	}

}
