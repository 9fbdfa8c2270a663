/*
 * GoToGame shows "Loading..." and then loads the scene named "Car10".
 */
using UnityEngine;
using UnityEngine.UI;

public class Car10 : MonoBehaviour
{
	public Text loading;

	public void GoToGame ()
	{
		loading.text = "Loading...";
		Application.LoadLevel ("Car10");
	}
}
