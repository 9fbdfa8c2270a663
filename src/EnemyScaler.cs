/*
 * Timed shrink effect. For 10 seconds after enabling, every Enemy-tagged object is lerped toward
 * half scale and has its audio pitch raised toward 3, while a slider counts down from 10.
 * ScaleBack then switches to a restore phase that lerps scale and pitch back to 1. TurnScriptOff
 * disables the component 4 seconds into that phase and calls Bonuses2Text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyScaler : MonoBehaviour
{
    private GameObject[] enemies;

    private bool scaling;
    private bool scalingBack;
    private int turnOffSwitch;

    private float elapsed;

    private Vector3 original;
    private Vector3 small;

    public Slider progressbar;
    public GameObject gameController;
    public GameObject enemyScalerIcon;

    private float startPitch = 1f;
    private float highPitch = 3f;

    void OnEnable()
    {
        scaling = true;
        scalingBack = false;
        turnOffSwitch = 0;
        elapsed = 0f;

        // The coroutine starts on every enable, so each activation gets its own 10-second shrink
        // phase.
        StartCoroutine(ScaleBack());

        original = new Vector3(1f, 1f, 1f);
        small = new Vector3(0.5f, 0.5f, 0.5f);

        progressbar.maxValue = 10f;
        enemyScalerIcon.GetComponent<Image>().enabled = true;
    }

    /// <summary>
    /// Keeps the icon in step with the slider, hiding it exactly when the value is 0.
    /// </summary>
    void Update() {
		if (progressbar.value == 0f) 
		{
			enemyScalerIcon.GetComponent<Image>().enabled = false;
		}
		if (progressbar.value != 0f)
		{
			enemyScalerIcon.GetComponent<Image>().enabled = true;
		}
	}

    void FixedUpdate()
    {
        original = new Vector3(1f, 1f, 1f);
        small = new Vector3(0.5f, 0.5f, 0.5f);

        if (scaling)
        {

            // elapsed grows by a third of a second per second, so the slider drops one unit per
            // second. For example, after 5 seconds elapsed is about 1.67 and the value is 10 - 5 =
            // 5. Inside FixedUpdate, Time.deltaTime is the fixed timestep.
            elapsed += (Time.deltaTime / 3f);

            progressbar.value = progressbar.maxValue - (elapsed * 3);

            enemies = GameObject.FindGameObjectsWithTag("Enemy");

            foreach (var enemy in enemies)
            {
                // Lerp clamps t to 0..1 and is applied to the current scale each step, so scale
                // approaches 0.5 quickly. Pitch follows elapsed directly and stays at 3 once
                // elapsed passes 1, which takes 3 seconds.
                enemy.transform.localScale = Vector3.Lerp(enemy.transform.localScale, small, elapsed);
                if (enemy.GetComponent<AudioSource>() != null)
                {
                    enemy.GetComponent<AudioSource>().pitch = Mathf.Lerp(startPitch, highPitch, elapsed);
                }
            }
        }

        if (scalingBack)
        {
            // turnOffSwitch makes TurnScriptOff start only once per activation, and OnEnable
            // resets it.
            if (turnOffSwitch == 0)
            {
                StartCoroutine(TurnScriptOff());
                turnOffSwitch = 1;
            }

            elapsed += (Time.deltaTime / 3f);

            enemies = GameObject.FindGameObjectsWithTag("Enemy");

            foreach (var enemy in enemies)
            {
                enemy.transform.localScale = Vector3.Lerp(enemy.transform.localScale, original, elapsed);
                if (enemy.GetComponent<AudioSource>() != null)
                {
                    enemy.GetComponent<AudioSource>().pitch = Mathf.Lerp(highPitch, startPitch, elapsed);
                }
            }
        }
    }

    /// <summary>
    /// Ends the shrink phase after 10 seconds and resets elapsed so the restore lerps start again
    /// from 0.
    /// </summary>
    IEnumerator ScaleBack()
    {
        yield return new WaitForSeconds(10f);
        while (true) {

            scaling = false;
            elapsed = 0f;

            progressbar.value = 0f;

            scalingBack = true;
            break;
        }
    }

    IEnumerator TurnScriptOff()
    {
        yield return new WaitForSeconds(4f);
        while (true) {

            this.enabled = false;

            this.gameController.GetComponent<GameController>().Bonuses2Text();

            enemyScalerIcon.GetComponent<Image>().enabled = false;

            break;
        }
    }
}
