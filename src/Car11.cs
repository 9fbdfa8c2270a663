/*
 * GoToGame shows "Loading..." and then loads the scene named "Car11".
 */
using UnityEngine;
using UnityEngine.UI;

public class Car11 : MonoBehaviour
{
	public Text loading;
	
	public void GoToGame ()
	{
		loading.text = "Loading...";
		Application.LoadLevel ("Car11");
	}
}
