/*
 * Collects every pickup at once when a player or bolt touches this one. It shows "Yummy!", and for
 * each active object tagged "Bonuses" it spawns two explosions, adds that object's scoreValue to
 * the score and destroys it.
 */
using UnityEngine;

public class DestroyBonuses : MonoBehaviour
{
	/// <summary>
	/// These are scratch fields, reassigned for each bonus in the loop.
	/// </summary>
	private GameObject explosion;
	private GameObject pixelExplosion;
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
		if (other.tag == "Player") {
			gameController.bonusText.text = "Yummy!"; 
			gameController.BonusesText ();
			// Each object found must carry a BonusCollider, because its explosions and score are
			// read from it.
			GameObject[] bonusesToDestroy = GameObject.FindGameObjectsWithTag ("Bonuses");
			foreach (GameObject bonus in bonusesToDestroy) {
				explosion = bonus.GetComponent<BonusCollider>().explosion;
				pixelExplosion = bonus.GetComponent<BonusCollider>().explosionEnemy;
				Instantiate (explosion, bonus.transform.position, bonus.transform.rotation);
				Instantiate (pixelExplosion, bonus.transform.position, bonus.transform.rotation);
				// For example, three bonuses with a scoreValue of 10 each add 30 points in this
				// one contact.
				gameController.AddScore (bonus.GetComponent<BonusCollider>().scoreValue);
				Destroy (bonus);
			}
		}
		if (other.tag == "Bolt") {
			gameController.bonusText.text = "Yummy!"; 
			gameController.BonusesText ();
			GameObject[] bonusesToDestroy = GameObject.FindGameObjectsWithTag ("Bonuses");
			foreach (GameObject bonus in bonusesToDestroy) {
				explosion = bonus.GetComponent<BonusCollider>().explosion;
				pixelExplosion = bonus.GetComponent<BonusCollider>().explosionEnemy;
				Instantiate (explosion, bonus.transform.position, bonus.transform.rotation);
				Instantiate (pixelExplosion, bonus.transform.position, bonus.transform.rotation);
				gameController.AddScore (bonus.GetComponent<BonusCollider>().scoreValue);
				Destroy (bonus);
			}
		}
	}
}
