/*
 * Runs the timed weapon bonus for 10 seconds. While enabled, it spawns the weapon at the player
 * whenever no active object named Lightsaber or Lightsaber(Clone) exists, and drains a 10 second
 * progress bar. When time runs out, Disabler hides the weapon mesh, destroys the clone, reports to
 * the game controller and hides the icon.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RespawnerScript : MonoBehaviour {

	public GameObject lighsaber;
	
	public Slider progressSaber;
	private float elapsed;
	
	private Vector3 playerPosition;
	
	public GameObject player;
	public GameObject gameController;
	public GameObject saberMesh;
	public GameObject saberIcon;

	void OnEnable ()
	{
		StartCoroutine(Disabler());
		
		elapsed = 0;
		progressSaber.maxValue = 10;
		progressSaber.value = 0;
		
		saberIcon.GetComponent<Image>().enabled = true;
		
	}
	
	void Update ()
	{
		// Looked up by name every frame. Once the weapon is destroyed or deactivated, a new one
		// appears at the player's rigidbody position on the next frame.
		if (GameObject.Find("Lightsaber") == null && GameObject.Find("Lightsaber(Clone)") == null)
		{
			playerPosition = player.GetComponent<Rigidbody>().position;
			Instantiate(lighsaber, playerPosition, lighsaber.transform.rotation);
		}
	}
	
	void FixedUpdate()
	{
		// For example, after 4 seconds the bar shows 10 - 4 = 6.
		if (this.enabled) {
			elapsed += Time.deltaTime ;
			progressSaber.value = progressSaber.maxValue - elapsed;
		}
		
	}
	
	IEnumerator Disabler()
	{
		yield return new WaitForSeconds(10f);
		while (true) {
			
			// Disabling stops Update, so no new weapon spawns after the clone below is removed.
			// Only the first active object named Lightsaber(Clone) is destroyed.
			enabled = false;
			
			
			
			saberMesh.GetComponent<MeshRenderer>().enabled = false;
			Destroy(GameObject.Find("Lightsaber(Clone)"));
			
			
			gameController.GetComponent<GameController>().Bonuses2Text();
			
			elapsed = 0;
			progressSaber.value = 0;
			
			saberIcon.GetComponent<Image>().enabled = false;
			
			yield break;
		}
	}
	
}
