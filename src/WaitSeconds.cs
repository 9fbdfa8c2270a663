/*
 * Hides coinText at start and shows it once after wait seconds; the loop runs only once.
 */
using UnityEngine;
using System.Collections;

public class WaitSeconds : MonoBehaviour {
	public float wait;
	
	public GameObject coinText;
	
	// Use this for initialization
	void Start () {
		coinText.SetActive (false);		
		StartCoroutine(Flash());
	}
	
	IEnumerator Flash(){
		yield return new WaitForSeconds (wait);	
		while (true) {
			coinText.SetActive(true);
			break;
		}
	}
}
