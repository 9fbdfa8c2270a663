/*
 * Clears the road when a player or bolt touches this pickup. It shows "BIG BOOM!", then destroys
 * every active object tagged "Enemy" and "Bonuses". At each one it spawns two explosion prefabs,
 * taken from that object's DestroyByContact or BonusCollider. Unlike DestroyBonuses, it adds no
 * score.
 */
using UnityEngine;

public class DestroyAll : MonoBehaviour
{
	/// <summary>
	/// These are scratch fields, reassigned before each use inside the loops.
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
			gameController.bonusText.text = "BIG BOOM!"; 
			gameController.BonusesText ();
			// FindGameObjectsWithTag returns only active objects, so inactive enemies are not
			// affected. Every enemy found must carry a DestroyByContact, because its explosions
			// are read from it.
			GameObject[] enemiesToDestroy = GameObject.FindGameObjectsWithTag ("Enemy");
			foreach (GameObject enemy in enemiesToDestroy) {
				explosion = enemy.GetComponent<DestroyByContact>().explosion;
				pixelExplosion = enemy.GetComponent<DestroyByContact>().explosion2;
				Instantiate (explosion, enemy.transform.position, enemy.transform.rotation);
				Instantiate (pixelExplosion, enemy.transform.position, enemy.transform.rotation);
				Destroy (enemy);
			}
			
			// Bonuses are swept after the enemies, and none of their scoreValue reaches the
			// controller.
			GameObject[] bonusesToDestroy = GameObject.FindGameObjectsWithTag ("Bonuses");
			foreach (GameObject bonus in bonusesToDestroy) {
				// For bonuses, the second explosion is BonusCollider.explosionEnemy, the same one
				// a bonus shows when an enemy hits it.
				explosion = bonus.GetComponent<BonusCollider>().explosion;
				pixelExplosion = bonus.GetComponent<BonusCollider>().explosionEnemy;
				Instantiate (explosion, bonus.transform.position, bonus.transform.rotation);
				Instantiate (pixelExplosion, bonus.transform.position, bonus.transform.rotation);
				Destroy (bonus);
			}
			
		} 
		if (other.tag == "Bolt") {
			gameController.bonusText.text = "BIG BOOM!"; 
			gameController.BonusesText ();
			GameObject[] enemiesToDestroy = GameObject.FindGameObjectsWithTag ("Enemy");
			foreach (GameObject enemy in enemiesToDestroy) {
				explosion = enemy.GetComponent<DestroyByContact>().explosion;
				pixelExplosion = enemy.GetComponent<DestroyByContact>().explosion2;
				Instantiate (explosion, enemy.transform.position, enemy.transform.rotation);
				Instantiate (pixelExplosion, enemy.transform.position, enemy.transform.rotation);
				Destroy (enemy);
			}
			
			GameObject[] bonusesToDestroy = GameObject.FindGameObjectsWithTag ("Bonuses");
			foreach (GameObject bonus in bonusesToDestroy) {
				explosion = bonus.GetComponent<BonusCollider>().explosion;
				pixelExplosion = bonus.GetComponent<BonusCollider>().explosionEnemy;
				Instantiate (explosion, bonus.transform.position, bonus.transform.rotation);
				Instantiate (pixelExplosion, bonus.transform.position, bonus.transform.rotation);
				Destroy (bonus);
			}
		}
	}
}
