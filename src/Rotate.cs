/*
 * Spins the object about its own forward axis at speed degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

public float speed = 10;

	void Update() {
		transform.Rotate(Vector3.forward, speed * Time.deltaTime);
	}
}
