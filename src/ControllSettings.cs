/*
 * Holds the control mode: true for touch input, false for sensor input. BackToMenuScript destroys
 * this object by its name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllSettings : MonoBehaviour
{
	public bool controlls;
	// Use this for initialization
	void Start ()
	{
		
	}

	public void TouchControll()
	{
		controlls = true;
	}

	public void SensorControll()
	{
		controlls = false;
	}
}
