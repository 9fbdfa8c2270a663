/*
 * Pulses a UI panel's alpha between about 0.1 and 0.99. onoff 0 fades it out and onoff 1 fades it
 * in, and each frame changes alpha by a fiftieth of its current value; fading in, by at least a
 * fiftieth of 0.1, so a panel that starts at 0 comes in too.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpacityChange : MonoBehaviour
{
	public Image panel;
	public float onoff;
	public float startAlpha0Or1;

	void Start()
	{
		panel.GetComponent<CanvasRenderer>().SetAlpha(startAlpha0Or1);
	}

	void Update()
	{
		if (onoff == 0)
		{
			// At alpha 0.5 one fading frame gives 0.49. The rate is per frame, not per second.
			panel.GetComponent<CanvasRenderer>().SetAlpha(panel.GetComponent<CanvasRenderer>().GetAlpha() - panel.GetComponent<CanvasRenderer>().GetAlpha() / 50);
		}

		if (panel.GetComponent<CanvasRenderer>().GetAlpha() <= 0.1)
		{
			onoff = 1;
		}

		if (onoff == 1)
		{
			panel.GetComponent<CanvasRenderer>().SetAlpha(panel.GetComponent<CanvasRenderer>().GetAlpha() + Mathf.Max(panel.GetComponent<CanvasRenderer>().GetAlpha(), 0.1f) / 50);
		}

		if (panel.GetComponent<CanvasRenderer>().GetAlpha() >= 0.99)
		{
			onoff = 0;
		}
	}




}
