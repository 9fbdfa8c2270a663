/*
 * Makes the attached Image blink. Each time the object is enabled it waits half a second, hides
 * the image, then toggles it every half second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UpDownMover : MonoBehaviour {

	Coroutine coroutine;

	void OnEnable(){
		coroutine = StartCoroutine (Blink());
	}

	IEnumerator Blink(){
		yield return new WaitForSeconds(.5f);
		Image thisImage = gameObject.GetComponent<Image>();
		thisImage.enabled = false;
		while (true) {
			yield return new WaitForSeconds (.5f);
			thisImage.enabled = true;
			yield return new WaitForSeconds (.5f);
			thisImage.enabled = false;
		}
	}
}
