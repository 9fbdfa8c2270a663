/*
 * On every physics step, this body is moved to the position of the Player-tagged object's
 * Rigidbody. Nothing happens when no such object exists.
 */
using UnityEngine;

public class ShieldMover : MonoBehaviour
{
	private Vector3 playerPosition;

	void FixedUpdate () {
		if (GameObject.FindGameObjectWithTag("Player") != null) {
				playerPosition = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().position;
			GetComponent <Rigidbody>().position = playerPosition;
		}
	}
}
