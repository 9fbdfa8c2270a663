/*
 * Spins the object about its own down axis at speed degrees per second, opposite to turning about
 * up.
 */
using UnityEngine;

public class Rotate1 : MonoBehaviour {

	public float speed = 10;

	void Update() {
		transform.Rotate(Vector3.down, speed * Time.deltaTime);
	}
}
