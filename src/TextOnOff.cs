/*
 * Each time the component is enabled, a coroutine blinks the "NEW" text and the taillight
 * together, half a second off and half a second on, and the one started before it stops. Either
 * reference may be null, and the coroutine just skips it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextOnOff : MonoBehaviour
{
	public Text newTop;
	public GameObject taillight;
	private Coroutine coroutine;

	void OnEnable () {
		if (coroutine != null) {
			StopCoroutine (coroutine);
		}
		coroutine = StartCoroutine (Blink());
	}

	private IEnumerator Blink () {
		// The text keeps its current value for the first half second, is blanked, and shows "NEW"
		// half a second after that.
		yield return new WaitForSeconds (0.5f);
		if (newTop != null) {
			newTop.text = string.Empty;
		}
		if (taillight != null) {
			taillight.GetComponent<MeshRenderer>().enabled = false;
		}
		// The loop never ends by itself; it keeps blinking for as long as the coroutine runs.
		while (true) {
			yield return new WaitForSeconds (0.5f);
			if (newTop != null) {
				newTop.text = ("NEW");
			}
			if (taillight != null) {
				taillight.GetComponent<MeshRenderer>().enabled = true;
			}
			yield return new WaitForSeconds (0.5f);
			if (newTop != null) {
				newTop.text = string.Empty;
			}
			if (taillight != null) {
				taillight.GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}
}
