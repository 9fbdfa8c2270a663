/*
 * While enabled, this keeps one small shield on the player and counts a ten-second slider down.
 * OnEnable resets the bar, shows the icon and starts Disabler, which later turns the component
 * off, empties the bar, hides the icon and calls GameController.Bonuses2Text. Update and
 * FixedUpdate run only while the component is enabled, so shields stop being replaced once
 * Disabler has run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Shield10SpawnerScript : MonoBehaviour
{
	public GameObject shield;
	private Vector3 playerPosition;
	public Slider progressShieldSmall;
	private float elapsed;
	public GameObject gameController;
	public GameObject player;
	public GameObject playerPartSaber;
	public GameObject shieldSmallIcon;

	void OnEnable () {
		elapsed = 0f;
		progressShieldSmall.maxValue = 10f;
		progressShieldSmall.value = 0f;
		shieldSmallIcon.GetComponent<Image>().enabled = true;
		StartCoroutine (Disabler());
	}

	void FixedUpdate () {
		if (enabled) {
			elapsed = elapsed + Time.deltaTime;
			// The bar counts down from maxValue. For example, after 4 seconds elapsed is 4 and the
			// bar shows 10 - 4 = 6.
			progressShieldSmall.value = progressShieldSmall.maxValue - elapsed;
		}
	}

	void Update () {
		// A shield is spawned only when none of the four named objects exists, so an existing half
		// shield also blocks a new one.
		if (GameObject.Find("Shield 10") == null
			& GameObject.Find ("Shield 10(Clone)") == null
			&& GameObject.Find ("Shield half") == null
			& GameObject.Find ("Shield half(Clone)") == null) {
			playerPosition = player.GetComponent<Rigidbody>().position;
			GameObject shieldNew = Instantiate (shield, playerPosition, shield.transform.rotation);
			shieldNew.transform.parent = playerPartSaber.transform;
		}
	}

	private IEnumerator Disabler () {
		yield return new WaitForSeconds (10);
		// The loop body runs once and then breaks.
		while (true) {
			enabled = false;
			elapsed = 0f;
			progressShieldSmall.value = 0f;
			gameController.GetComponent<GameController> ().Bonuses2Text ();
			shieldSmallIcon.GetComponent<Image> ().enabled = false;
			break;
		}
	}
}
