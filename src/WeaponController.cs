/*
 * Runs a timed double-shot bonus. While the component is enabled, Fire spawns shot at both spawn
 * points every fireRate seconds after delay, and the slider counts down from 10. Each enable
 * starts a 10-second timer that then disables the component, hides the gun mesh and icon, resets
 * the slider and calls Bonuses2Text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WeaponController : MonoBehaviour {
	public GameObject shot;
	public Transform shotSpawn;
	public Transform shotSpawn2;			
	public float fireRate;
	public float delay;

	public Slider progressWeapon;
	private float elapsed = 0f;

	public GameObject gun;
	public GameObject player;

	public GameObject gameController;

	public GameObject shooterIcon;

	
	void Start ()
	{
		// InvokeRepeating keeps calling Fire after the component is disabled, so Fire checks
		// this.enabled itself.
		InvokeRepeating ("Fire", delay, fireRate);
	}

	void OnEnable(){
		StartCoroutine(Disabler());
		elapsed = 0f; //Reset time counter
		progressWeapon.maxValue = 10f;
		progressWeapon.value = 0f;
		shooterIcon.GetComponent<Image>().enabled = true;

	}

	void FixedUpdate(){
		if(this.enabled){
			elapsed += Time.deltaTime;
			progressWeapon.value = progressWeapon.maxValue - elapsed;
		}
	}
	
	void Fire ()
	{
		if(this.enabled){
			Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
			Instantiate(shot, shotSpawn2.position, shotSpawn2.rotation);
		}
	}

	IEnumerator Disabler(){
		yield return new WaitForSeconds (10f);	
		while (true) { //This will disable everything back to normal
			this.enabled = false;
			gun.GetComponent<MeshRenderer>().enabled = false;
			gameController.GetComponent<GameController>().Bonuses2Text();
			elapsed = 0f; //Reset time counter
			progressWeapon.value = 0f;
			shooterIcon.GetComponent<Image>().enabled = false;
			break;
		}
	}
}
