/*
 * Moves the player's craft from either the on-screen joystick or calibrated device tilt, keeping
 * it on the track and banking it with its velocity. Start finds the shared control setting,
 * calibrates tilt from the pose the device has at that moment, and applies the saved colour.
 * Update mirrors the control mode every frame, and FixedUpdate turns the input into velocity and
 * clamps the position. When the craft is destroyed, it switches the damage indicators on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector-editable rectangle on the XZ plane that FixedUpdate clamps the craft's position to.
/// </summary>
[System.Serializable]
public class Boundary
{
	public float xMin, xMax, zMin, zMax;
}

public class PlayerController : MonoBehaviour
{

	public float speed;
	public float tilt;
	public float tiltForward;
	public float drift;
	public Boundary boundary;
	public GameObject shot;
	public Transform shotSpawn;
	public float fireRate;
	private float nextFire;
	/// <summary>
	/// Inverse of the rotation from flat to the device pose at Start, so that pose reads as no
	/// tilt.
	/// </summary>
	private Quaternion calibrationQuaternion;
	/// <summary>
	/// True selects joystick input and false selects tilt. It is copied from
	/// ControllSettings.controlls in Start and Update.
	/// </summary>
	public bool touchOrSensor;
	public bool rotationEnabled;
	private ControllSettings controllSettings;
	public GameObject joystick;
	public GameObject forDamageIndicator;
	public GameObject forDamageIndicatorAtGameOver;
	public GameObject forDamageText;
	public Texture2D[] textures;

	void Start ()
	{
		if (forDamageIndicator != null){
			forDamageIndicator.SetActive (false);
		}
		if (forDamageText != null){
			forDamageText.SetActive (false);
		}
		
		// The scene must hold an object tagged ControllSettings with that component.
		// controllSettings is read below and in Update without a null check.
		GameObject controllSettingsObject = GameObject.FindWithTag ("ControllSettings");
		if (controllSettingsObject != null) 
		{
			controllSettings = controllSettingsObject.GetComponent<ControllSettings>();
		}
		if (controllSettings == null) 
		{
			Debug.Log ("Cannot find ControllSettings script.");
		}
		
		
		// Whatever pose the device has when the craft spawns becomes the neutral tilt.
		CalibrateAccelerometer();
		
		touchOrSensor = controllSettings.controlls;
		
		if (GetComponent<Renderer>() != null)
		{
			// Saved colour index 0 to 5 picks a texture from textures, so textures needs an entry
			// for each index used. Any other value leaves the texture unchanged, and since
			// sharedMaterial is changed, every object on that material is affected.
			if (PlayerPrefs.GetInt("color") == 0)
			{GetComponent<Renderer>().sharedMaterial.SetTexture ("_MainTex", textures [0]);}
			if (PlayerPrefs.GetInt("color") == 1)
			{GetComponent<Renderer>().sharedMaterial.SetTexture ("_MainTex", textures [1]);}
			if (PlayerPrefs.GetInt("color") == 2)
			{GetComponent<Renderer>().sharedMaterial.SetTexture ("_MainTex", textures [2]);}
			if (PlayerPrefs.GetInt("color") == 3)
			{GetComponent<Renderer>().sharedMaterial.SetTexture ("_MainTex", textures [3]);}
			if (PlayerPrefs.GetInt("color") == 4)
			{GetComponent<Renderer>().sharedMaterial.SetTexture ("_MainTex", textures [4]);}
			if (PlayerPrefs.GetInt("color") == 5)
			{GetComponent<Renderer>().sharedMaterial.SetTexture ("_MainTex", textures [5]);}

		}
	}

	void Update ()
	{
		touchOrSensor = controllSettings.controlls;
	}

	void FixedUpdate ()
	{
		float moveHorizontal = Input.GetAxis ("Horizontal");
		float moveVertical = Input.GetAxis ("Vertical");
		
		Vector3 movementGyro = new Vector3(moveHorizontal, 0.0f, moveVertical/3);
		
		Vector3 acceleration = Input.acceleration;
		Vector3 fixedAcceleration = FixAcceleration(acceleration);
		
		// Sideways tilt drives x and forward tilt (calibrated y) drives z. The forward part is cut
		// to a third, so forward motion is slower than sideways.
		Vector3 movement = new Vector3(fixedAcceleration.x, 0.0f, fixedAcceleration.y/3);
		
		Vector3 movementTouch = new Vector3 (CnControls.CnInputManager.GetAxis("Horizontal"), 0.0f, CnControls.CnInputManager.GetAxis("Vertical")/3);
		
		
		// Fixed track limits applied before velocity is set: x in [-5, 5], y pinned to 0, z in
		// [-2, 8]. For example, a craft at x 5.3 is put back at x 5, and each of these resets also
		// forces y to 0.
		if (GetComponent<Rigidbody>().position.x < -5)
		{
			GetComponent<Rigidbody>().position = new Vector3 (-5, 0.0f, GetComponent<Rigidbody>().position.z);
		}
		if (GetComponent<Rigidbody>().position.x > 5)
		{
			GetComponent<Rigidbody>().position = new Vector3 (5, 0.0f, GetComponent<Rigidbody>().position.z);
		}
		if (GetComponent<Rigidbody>().position.y < -0.01f)
		{
			GetComponent<Rigidbody>().position = new Vector3 (GetComponent<Rigidbody>().position.x, 0.0f, GetComponent<Rigidbody>().position.z);
		}
		if (GetComponent<Rigidbody>().position.y > 0.01f)
		{
			GetComponent<Rigidbody>().position = new Vector3 (GetComponent<Rigidbody>().position.x, 0.0f, GetComponent<Rigidbody>().position.z);
		}
		if (GetComponent<Rigidbody>().position.z < -2)
		{
			GetComponent<Rigidbody>().position = new Vector3 (GetComponent<Rigidbody>().position.x, 0.0f, -2);
		}
		if (GetComponent<Rigidbody>().position.z > 8)
		{
			GetComponent<Rigidbody>().position = new Vector3 (GetComponent<Rigidbody>().position.x, 0.0f, 8);
		}
		
		// Speed is assigned after velocity, so a new value only applies from the next physics
		// step. The inspector speed matters only for the very first step.
		if (touchOrSensor == true)
		{
			GetComponent<Rigidbody>().velocity = movementTouch * speed;
			
			if (joystick != null){
				joystick.SetActive (true);
			}
			
			speed = 10f;

		}
		
		if (touchOrSensor == false)
		{
			GetComponent<Rigidbody>().velocity = movement * speed;

			if (joystick != null){
				joystick.SetActive (false);
			}

			speed = 35f;
		}
		
		
		
		
		// Second clamp to the inspector Boundary. Wherever it is tighter than the fixed limits
		// above, it wins.
		GetComponent<Rigidbody>().position = new Vector3
			(
				Mathf.Clamp (GetComponent<Rigidbody>().position.x, boundary.xMin, boundary.xMax), 
				0.0f,
				Mathf.Clamp(GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax)
				);
		
		if(rotationEnabled == true)
		{
			// Pitch is z speed times tiltForward, yaw is x speed times drift, and roll is x speed
			// times tilt. For example, an x velocity of 10 with tilt -2 gives a -20 degree roll.
			GetComponent<Rigidbody>().rotation = Quaternion.Euler(GetComponent<Rigidbody>().velocity.z * tiltForward, GetComponent<Rigidbody>().velocity.x * drift, GetComponent<Rigidbody>().velocity.x * tilt);
		}
		
		

	
	}
	
	
	
	
	/// <summary>
	/// Finds the rotation that turns the flat, screen-up reading (0, 0, -1) into the current
	/// reading and keeps its inverse.
	/// </summary>
	void CalibrateAccelerometer()
	{
		Vector3 acceleration = Input.acceleration;
		Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), acceleration);
		calibrationQuaternion = Quaternion.Inverse(rotateQuaternion);
	}
	
	/// <summary>
	/// Rotates a raw reading by the stored calibration. The result's x and y are tilt relative to
	/// the starting pose.
	/// </summary>
	Vector3 FixAcceleration(Vector3 acceleration)
	{
		return calibrationQuaternion * acceleration;
	}





	/// <summary>
	/// Shows the damage indicator, hides the game-over indicator and shows the damage text if it is
	/// hidden. Each reference may be unset and is then skipped.
	/// </summary>
	void OnDestroy ()
	{

if (forDamageIndicator != null){
			forDamageIndicator.SetActive (true);}
		
		if (forDamageIndicatorAtGameOver != null){
			forDamageIndicatorAtGameOver.SetActive (false);}
		
		if (forDamageText != null){
			if (forDamageText.activeSelf == false)
			{
				if (forDamageText != null){
					forDamageText.SetActive (true);}
			}}


	}

}
