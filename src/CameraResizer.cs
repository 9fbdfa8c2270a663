using UnityEngine;

public class CameraResizer : MonoBehaviour
{
	public Camera cam;
	public float percentage;

	// Use this for initialization
	void Start ()
	{
		cam.orthographicSize = Screen.width - (Screen.width - Screen.width * percentage);
	}

	// Update is called once per frame
	void Update ()
	{
		if (Screen.orientation == ScreenOrientation.LandscapeLeft) {
			Screen.orientation = ScreenOrientation.Portrait;
			cam.orthographicSize = Screen.width - (Screen.width - Screen.width * percentage);
			}
		}
	
}
