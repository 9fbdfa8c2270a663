/*
 * Bonus pickup that clears the field. When the Player or a Bolt touches it, it shows "BOOM!"
 * through the GameController and destroys every Enemy-tagged object present at that moment. Before
 * each enemy is destroyed, the two explosion prefabs read from its own DestroyByContact component
 * are spawned, and no score is added here.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestroyEnemy : MonoBehaviour
{
    /// <summary>
    /// Scratch fields reused for each enemy in the loops, so they end up holding only the last
    /// enemy's prefabs.
    /// </summary>
    private GameObject explosion;
    private GameObject pixelExplosion;

    private GameController gameController;

    void Start()
    {
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        if (gameController == null)
        {
            Debug.Log("Cannot find GameController script.");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            gameController.bonusText.text = "BOOM!";
            gameController.BonusesText();

            // Each Enemy-tagged object is expected to carry a DestroyByContact component, because
            // its explosion prefabs are read from it directly.
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

            foreach (GameObject enemyInstance in enemies)
            {
                explosion = enemyInstance.GetComponent<DestroyByContact>().explosion;
                pixelExplosion = enemyInstance.GetComponent<DestroyByContact>().explosion2;

                Instantiate(explosion, enemyInstance.transform.position, enemyInstance.transform.rotation);
                Instantiate(pixelExplosion, enemyInstance.transform.position, enemyInstance.transform.rotation);
                Destroy(enemyInstance);
            }
        }

        // A Bolt hitting the pickup runs the same clear-out as the player touching it.
        if (other.tag == "Bolt")
        {
            gameController.bonusText.text = "BOOM!";
            gameController.BonusesText();

            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

            foreach (GameObject enemyInstance in enemies)
            {
                explosion = enemyInstance.GetComponent<DestroyByContact>().explosion;
                pixelExplosion = enemyInstance.GetComponent<DestroyByContact>().explosion2;

                Instantiate(explosion, enemyInstance.transform.position, enemyInstance.transform.rotation);
                Instantiate(pixelExplosion, enemyInstance.transform.position, enemyInstance.transform.rotation);
                Destroy(enemyInstance);

            }
        }
    }
}
