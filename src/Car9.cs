/*
 * GoToGame shows "Loading..." and then loads the scene named "Car9".
 */
using UnityEngine;
using UnityEngine.UI;

public class Car9 : MonoBehaviour
{
	public Text loading;
	
	public void GoToGame ()
	{
		loading.text = "Loading...";
		Application.LoadLevel ("Car9");
	}
}
