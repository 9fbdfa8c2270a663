/*
 * GoToGame shows "Loading..." and then loads the scene named "Car6".
 */
using UnityEngine;
using UnityEngine.UI;

public class Car6 : MonoBehaviour
{
	public Text loading;
	
	public void GoToGame ()
	{
		loading.text = "Loading...";
		Application.LoadLevel ("Car6");
	}
}
