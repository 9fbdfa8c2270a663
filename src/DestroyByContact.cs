/*
 * Handles trigger contacts for the object carrying it, choosing by the other collider's tag which
 * explosion prefabs to spawn, what to destroy, and when to score or end the game through the
 * GameController found at Start. Boundary and Enemy contacts return early. The remaining tag
 * checks are not exclusive, so one contact can run several of them in turn.
 */
using UnityEngine;

public class DestroyByContact : MonoBehaviour 
{
	public GameObject explosion;
	public GameObject explosion2;
	public GameObject playerExplosion;
	public GameObject playerExplosion2;
	public GameObject enemyPart;	
	public int scoreValue;
	
	private GameController gameController;
	
	void Start ()
	{
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null) 
		{
			gameController = gameControllerObject.GetComponent <GameController> ();
		}
		if (gameController == null)
		{
		}
	}
	void OnTriggerEnter(Collider other) 
	{
		// Because of the return below, Boundary and Enemy contacts never reach the scoring block.
		// An Enemy is blown up with the player explosion prefabs.
		if (other.tag == "Boundary" || other.tag == "Enemy") 		
		{
			if (other.gameObject.tag == "Enemy")
			{
				Instantiate (playerExplosion, other.transform.position, other.transform.rotation);
				Instantiate (playerExplosion2, other.transform.position, other.transform.rotation);
				Instantiate (enemyPart, other.transform.position, other.transform.rotation);
				DestroyObject (other.gameObject);
			}

			if (other.gameObject.tag == "Bonuses") {
				DestroyObject (other.gameObject);
			}
			return;
		}
		if (other.tag == "Shield") 
		{
			// A Shield destroys every object except a Bolt, and the Shield itself is not removed
			// here.
			if (tag != "Bolt")
			{
				Instantiate (explosion, transform.position, transform.rotation);
				Instantiate (explosion2, transform.position, transform.rotation);
				Instantiate (enemyPart, transform.position, transform.rotation);
				Destroy (gameObject);
			}			
		}

		if (other.gameObject.tag == "Lightsaber")
		{
			Instantiate (explosion, transform.position, transform.rotation);
			Instantiate (explosion2, transform.position, transform.rotation);
		}

		if (other.tag == "Player")
		{
			Instantiate (playerExplosion, other.transform.position, other.transform.rotation);
			Instantiate (playerExplosion2, other.transform.position, other.transform.rotation);
			Instantiate (enemyPart, other.transform.position, other.transform.rotation);
			gameController.GameOver ();  		 	  
			GameObject lightsaber = GameObject.Find ("Lightsaber(Clone)");
			Destroy (lightsaber);
		}
				
		// Bonuses are never scored or destroyed by this block. Any other tag that is not Shield,
		// including Player and Lightsaber, scores and destroys both objects. Against a Shield,
		// only an Enemy-tagged object scores and takes the shield with it.
		if (other.tag != "Bonuses")
		{
			if (other.tag != "Shield")
			{
				gameController.AddScore (scoreValue);
				Destroy (other.gameObject);
				Destroy (gameObject);
			}
			if (tag == "Enemy" && other.tag == "Shield")
			{
				gameController.AddScore (scoreValue);
				Destroy (other.gameObject);
				Destroy (gameObject);			
			}
		}
	}
}
