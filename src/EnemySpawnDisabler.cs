/*
 * Timed pause on enemy spawning. Enabling the component calls SpawnDisabler on the GameController,
 * fills the slider to startWait and shows the icon, and FixedUpdate then counts the slider down
 * one unit per second. After startWait seconds the Spawning coroutine calls SpawnEnabler and
 * Bonuses2Text, clears the slider and the icon, and disables the component.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EnemySpawnDisabler : MonoBehaviour
{
    public float startWait;

    private float elapsed;

    public Slider enemySpawnProgress;
    public GameObject gameController;
    public GameObject disablerIcon;
    private Coroutine spawning;

    void OnEnable()
    {
        elapsed = 0f;

        enemySpawnProgress.maxValue = startWait;
        enemySpawnProgress.value = startWait;

        gameController.GetComponent<GameController>().SpawnDisabler();

        spawning = StartCoroutine(Spawning());

        disablerIcon.GetComponent<Image>().enabled = true;

    }
    void Update() {

        // If the game ends before the timer does, spawning is re-enabled and the pending coroutine
        // is stopped, so Bonuses2Text is not called in that case.
        if (gameController.GetComponent<GameController>().gameover) {

            gameController.GetComponent<GameController>().SpawnEnabler();
            StopCoroutine(spawning);
            this.enabled = false;
        }
    }

    void FixedUpdate()
    {
        if (this.enabled) {
            elapsed += Time.deltaTime;

            // For example, with startWait 8 the slider reads 8 at enable, 5 after 3 seconds and
            // reaches 0 when the coroutine fires.
            enemySpawnProgress.value = enemySpawnProgress.maxValue - (elapsed);
        }
    }

    IEnumerator Spawning()
    {
        yield return new WaitForSeconds(startWait);
        while (true)
        {
            gameController.GetComponent<GameController>().SpawnEnabler();
            this.enabled = false;

            gameController.GetComponent<GameController>().Bonuses2Text();

            elapsed = 0f;

            enemySpawnProgress.value = 0f;

            disablerIcon.GetComponent<Image>().enabled = false;
            break;
        }
    }
}
