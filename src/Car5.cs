/*
 * GoToGame shows "Loading..." and then loads the scene named "Car5".
 */
using UnityEngine;
using UnityEngine.UI;

public class Car5 : MonoBehaviour
{
	public Text loading;
	
	public void GoToGame ()
	{
		loading.text = "Loading...";
		Application.LoadLevel ("Car5");
	}
}
