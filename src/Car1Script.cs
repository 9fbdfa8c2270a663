/*
 * GoToGame shows "Loading..." and then loads the scene named "Game".
 */
using UnityEngine;
using UnityEngine.UI;

public class Car1Script : MonoBehaviour
{
	public Text loading;

	public void GoToGame ()
	{
		loading.text = "Loading...";
		Application.LoadLevel ("Game");
	}
}
