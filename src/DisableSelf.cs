/*
 * Deactivates its game object once, secondsToWait seconds after Start, through a coroutine whose
 * loop makes a single pass.
 */
using UnityEngine;
using System.Collections;

public class DisableSelf : MonoBehaviour 
{
	public float secondsToWait;
	private Coroutine coroutine;	
	
	void Start () 
	{
		coroutine = StartCoroutine (OnOff ());	
	}
	
	IEnumerator OnOff ()
	{
		yield return new WaitForSeconds (secondsToWait);
		while (true)
		{
			gameObject.SetActive (false);
			break;
		}
	}
}
