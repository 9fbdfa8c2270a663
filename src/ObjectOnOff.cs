/*
 * Makes a UI Image and/or Text on this object blink. Every enable starts a coroutine that hides
 * them after half a second. After that, it shows and hides them on a repeating 0.5 second cycle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ObjectOnOff : MonoBehaviour {

	Coroutine coroutine;

	void OnEnable()
	{
		coroutine = StartCoroutine(OnOff());
	}

		IEnumerator OnOff()
		{
			yield return new WaitForSeconds(0.5f);
			{
				if (gameObject.GetComponent<Image> () != null)
				{
					gameObject.GetComponent<Image>().enabled = false;
				}
		
				if (gameObject.GetComponent<Text> () != null)
				{
					gameObject.GetComponent<Text>().enabled = false;
				}
			}
			// Runs until Unity stops the coroutine, which happens when the object is deactivated
			// or destroyed. The components then keep whichever state they last had. Each pass is
			// one full second: shown, then hidden.
			while(true)
			{
				yield return new WaitForSeconds(0.5f);
				{
					if (gameObject.GetComponent<Image> () != null)
					{
						gameObject.GetComponent<Image>().enabled = true;
					}
		
					if (gameObject.GetComponent<Text> () != null)
					{
						gameObject.GetComponent<Text>().enabled = true;
					}
				}
				yield return new WaitForSeconds(0.5f);
				{
					if (gameObject.GetComponent<Image> () != null)
					{
						gameObject.GetComponent<Image>().enabled = false;
					}
		
					if (gameObject.GetComponent<Text> () != null)
					{
						gameObject.GetComponent<Text>().enabled = false;
					}
				}
			}
		}
}
