/*
 * Makes a pickup react to contact. An enemy destroys it with the enemy explosion and gives no
 * score. A player or bolt adds scoreValue through the GameController, spawns the normal explosion
 * and destroys the pickup.
 */
using UnityEngine;

public class BonusCollider : MonoBehaviour
{
	public GameObject explosion;
	public GameObject explosionEnemy;
	/// <summary>
	/// These are the points passed to GameController.AddScore; DestroyBonuses also reads this
	/// field.
	/// </summary>
	public int scoreValue;
	private GameController gameController;
	
	// Use this for initialization
	void Start ()
	{
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null)
		{
			Debug.Log ("Cannot find GameController script.");
		}
	}

	void OnTriggerEnter (Collider other)
	{
		// The three tags are distinct, so at most one branch runs for each contact.
		if (other.tag == "Enemy") {
			Instantiate (explosionEnemy, transform.position, transform.rotation);
			Destroy (gameObject);
		} 
		if (other.tag == "Player") {
			gameController.AddScore (scoreValue);
			Instantiate (explosion, transform.position, transform.rotation);
			Destroy (gameObject);
		}
		if (other.tag == "Bolt") {
			gameController.AddScore (scoreValue);
			Instantiate (explosion, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
}
