/*
 * Turns its material's "_Rotation" matrix about the Y axis as time passes.
 */
using UnityEngine;

public class CubemapRotation : MonoBehaviour {
	public int angle;
	public int speed;

	void Update () {
		// Dividing by 5f keeps the math in floats; for example, a speed of 10 turns 2 degrees per
		// second.
		Quaternion rotation = Quaternion.Euler( 0, Time.time  * (speed/5f), 0 );
		Matrix4x4 m = new Matrix4x4();
		m.SetTRS( Vector3.zero, rotation, new Vector3(1, 1, 1) );
		GetComponent<Renderer>().material.SetMatrix("_Rotation", m);
	}
}
