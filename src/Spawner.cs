/*
 * This compares the player's x and z positions with those from the previous frame. A move larger
 * than sensity along x in either direction, or forward along z, drops a skidmark and sets sliding.
 * While sliding is set, the burnout sound loops at a random pitch. Each trigger starts EndSliding,
 * which clears sliding after a delay. The stoplight lights when z decreases, and drifterBonus
 * raises the burnout volume.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour
{
	public GameObject skidmark;
	public GameObject player;
	public GameObject stoplight;
	private float oldX;
	private float oldZ;
	public float burnoutWaitTime;
	public AudioSource burnout;
	private Coroutine coroutine;
	private bool sliding;
	public float sensity;
	public bool drifterBonus;
	private bool _drifterbonus;


	void Start () {
		oldX = player.transform.position.x;
		oldZ = player.transform.position.z;
	}

	void Update () {
	// For example, with sensity 0.1, moving x from 2.0 to 2.15 passes 2.1 < 2.15 and drops a mark.
	if (oldX+sensity < player.transform.position.x) {
			Instantiate (skidmark, transform.position, new Quaternion ());
			// enabled is true whenever Update runs, so this sets sliding to true.
			sliding = enabled;
			// Each trigger starts a new coroutine, and the field keeps only the latest one.
			coroutine = StartCoroutine (EndSliding());
		}
		if (oldX-sensity > player.transform.position.x) {
			Instantiate (skidmark, transform.position, new Quaternion ());
			sliding = enabled;
			coroutine = StartCoroutine (EndSliding());
		}

		oldX = player.transform.position.x;

		if (oldZ+sensity < player.transform.position.z) {
			Instantiate (skidmark, transform.position, new Quaternion ());
			sliding = enabled;
			coroutine = StartCoroutine (EndSliding());
		}
		// The light turns on for any drop in z. It turns off when z rises by more than 0.01 or
		// stays exactly the same, and a rise of 0.01 or less leaves it unchanged.
		if (oldZ > player.transform.position.z && stoplight != null) {
			stoplight.GetComponent<MeshRenderer>().enabled = true;
		}
		if (oldZ+0.01 < player.transform.position.z && stoplight != null) {
			stoplight.GetComponent<MeshRenderer>().enabled = false;
		}
		if (oldZ == player.transform.position.z && stoplight != null) {
			stoplight.GetComponent<MeshRenderer>().enabled = false;
		}
		oldZ = player.transform.position.z;
	

		// The pitch is rerolled between 0.9 and 1.2 every frame while sliding.
		if (sliding == true) {
			if (!burnout.isPlaying)
			burnout.Play ();
			burnout.pitch = Random.Range (0.9f, 1.2f);
			if (stoplight != null) {
				stoplight.GetComponent<MeshRenderer>().enabled = false;
			}
		}
		if (sliding == false) {
			burnout.Stop ();
		}
		// _drifterbonus remembers that the bonus was on. When the bonus goes off, the volume is
		// restored to 0.25 and sliding is cleared once.
		if (drifterBonus == true) {
			burnout.volume = 0.35f;
			_drifterbonus = true;
		}
		if (drifterBonus == false && _drifterbonus == true) {
			sliding = false;
			_drifterbonus = false;
			burnout.volume = 0.25f;
		}
		if (oldX+sensity < player.transform.position.x) {
			sliding = enabled;
		}
		if (oldX-sensity > player.transform.position.x) {
			sliding = enabled;
		}
		if (oldZ+sensity < player.transform.position.z) {
			sliding = enabled;
		}
	}

	private IEnumerator EndSliding () {
		// After the wait, another mark is dropped if x has not changed since the last recorded
		// value. sliding is cleared 1.5 × burnoutWaitTime later; for example, a wait of 0.2 gives
		// 0.5 seconds in total.
		yield return new WaitForSeconds(burnoutWaitTime);
		while (true) {
			if (oldX == player.transform.position.x) {
				Instantiate (skidmark, transform.position, new Quaternion ());
				sliding = enabled;
			}
			yield return new WaitForSeconds (burnoutWaitTime * 1.5f);
			sliding = false;
			break;
		}
	}
}
