using UnityEngine;
using UnityEngine.UI;

public class MoveToResolution : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		float camVX = Camera.main.ViewportToWorldPoint (Vector3.zero).x;
		float camVZ = Camera.main.ViewportToWorldPoint (Vector3.zero).z;

		//adjust position according to camera
		transform.position = new Vector3(camVX + 0.65f,
			7f,
			camVZ + 19f);
	}
}
