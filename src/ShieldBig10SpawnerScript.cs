/*
 * This is the timed big shield. While enabled, it keeps one "Shield_big 10" on the player and runs
 * a ten-second countdown bar. OnEnable starts Disabler and resets the bar and icon. After ten
 * seconds Disabler disables the component, notifies GameController and clears the bar and icon,
 * which ends both the respawning and the countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShieldBig10SpawnerScript : MonoBehaviour
{
	public GameObject shield;
	private Vector3 playerPosition;
	public Slider progressShieldSmall;
	private float elapsed;
	public GameObject player;
	public GameObject playerPartSaber;
	public GameObject gameController;
	public GameObject shieldBigIcon;

	void OnEnable () {
		// Disabler waits before it touches anything, so starting it ahead of the resets below is
		// harmless.
		StartCoroutine(Disabler());
		elapsed = 0f;
		progressShieldSmall.maxValue = 10f;
		progressShieldSmall.value = 0f;
		shieldBigIcon.GetComponent<Image>().enabled = true;
	}

	void Update () {
		// Only the timed shield's names are checked here, so a plain "Shield_big" does not stop a
		// new one from spawning.
		if (GameObject.Find("Shield_big 10") == null
			& GameObject.Find ("Shield_big 10(Clone)") == null) {
			playerPosition = player.GetComponent<Rigidbody>().position;
			GameObject shieldNew = Instantiate (shield, playerPosition, shield.transform.rotation);
			shieldNew.transform.parent = playerPartSaber.transform;
		}
	}

	void FixedUpdate () {
		if (enabled) {
			elapsed = elapsed + Time.deltaTime;
			// For example, after 2.5 seconds the bar reads 10 - 2.5 = 7.5.
			progressShieldSmall.value = progressShieldSmall.maxValue - elapsed;
		}
	}

	private IEnumerator Disabler () {
		yield return new WaitForSeconds (10);
		while (true) {
			enabled = false;
			gameController.GetComponent<GameController> ().Bonuses2Text ();
			elapsed = 0f;
			progressShieldSmall.value = 0f;
			shieldBigIcon.GetComponent<Image>().enabled = false;
			break;
		}
	}
}
