/*
 * This is a one-shot spawner for the basic "Shield". The first Update that finds none creates one
 * parented to playerPartSaber.
 */
using UnityEngine;

public class ShieldSpawnerScript : MonoBehaviour
{
	public GameObject shield;
	public GameObject playerPartSaber;
	public GameObject player;
	private GameController gameController;
	private Vector3 playerPosition;

	void Update () {
		if (GameObject.Find("Shield") == null
			& GameObject.Find ("Shield(Clone)") == null) {
			playerPosition = player.GetComponent<Rigidbody>().position;
			GameObject shieldNew = Instantiate (shield, playerPosition, shield.transform.rotation);
			shieldNew.transform.parent = playerPartSaber.transform;
			// After disabling itself it spawns nothing more until it is enabled again.
			enabled = false;
		}
	}
}
