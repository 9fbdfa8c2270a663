using UnityEngine;
using System.Collections;

public class IntroScript : MonoBehaviour {

	public GameObject logo;
	public GameObject logo2;
	public GameObject text;

	private Vector3 fadeOriginalSize;
	private Vector3 fadeOriginalSize2;
	private Vector3 fadeSmallSize;
	private float elapsed = 0.0f;//time
	private bool scaledToBig = false;//check if scaled


	// Use this for initialization
	void Start () {
		scaledToBig = false; 
		fadeOriginalSize = new Vector3(1, 1, 1); 
		fadeOriginalSize2 = new Vector3(2, 2, 1); 
		fadeSmallSize = new Vector3(0, 0, 1);
		StartCoroutine (Wait ());
	}
	
	// Update is called once per frame
	void Update () {
		elapsed += Time.deltaTime * 2;//time related to delta

		if (scaledToBig == false) {//if not yet scaled big
			logo.transform.localScale = Vector3.Lerp (logo.transform.localScale, fadeOriginalSize2, elapsed);
		} else {
			logo.transform.localScale = Vector3.Lerp (logo.transform.localScale, fadeOriginalSize, elapsed);
		}
	}
	IEnumerator Wait() {//wait and then: scale the logos
		yield return new WaitForSeconds (0.3f);
		while (true) {
			scaledToBig = true; //set bool over here to stop big scaling while small scaling works																						 
				logo.transform.localScale = Vector3.Lerp (logo.transform.localScale, fadeOriginalSize, elapsed);
				StartCoroutine(Wait2());
			break;
		} 
	}

	IEnumerator Wait2() {//wait and then: scale the logos, show logo 2, then start coroutine
		yield return new WaitForSeconds (0.3f);
		while (true) {
			logo2.SetActive (true);//show logo 2

			StartCoroutine(Wait3());
			break;
		} 
	}

	IEnumerator Wait3() {//wait and then: show text, then start coroutine
		yield return new WaitForSeconds (0.2f);
		while (true) {
			text.SetActive (true);//show text

			StartCoroutine(Wait4());
			break;
		} 
	}

	IEnumerator Wait4() {//wait and then: go to main menu level
		yield return new WaitForSeconds (0.3f);
		while (true) {
			Application.LoadLevel ("MainMenu");//go to main menu

			break;
		} 
	}
}
