/*
 * This is a one-shot spawner. On the first Update while enabled with no big shield present, it
 * creates one under playerPartSaber and switches itself off.
 */
using UnityEngine;

public class ShieldBigSpawnerScript : MonoBehaviour
{
	public GameObject shield;
	private Vector3 playerPosition;
	public GameObject player;
	public GameObject playerPartSaber;


	void Update () {
		if (GameObject.Find("Shield_big") == null
			& GameObject.Find ("Shield_big(Clone)") == null) {
			playerPosition = player.GetComponent<Rigidbody>().position;
			GameObject shieldNew = Instantiate (shield, playerPosition, shield.transform.rotation);
			shieldNew.transform.parent = playerPartSaber.transform;
			// Switching off leaves the component ready for Car4weapon to enable it again for the
			// next use.
			enabled = false;
		}
	}
}
