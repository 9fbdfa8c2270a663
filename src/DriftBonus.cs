/*
 * Timed drift power-up. Each time the component is enabled, it records the player's drift and the
 * left skidmark Spawner's settings. It then forces drift to -1 on the player and any assigned
 * parts, makes both skidmark spawners react almost instantly, plays a random drift track and
 * flashes the screen. Sixteen seconds later DriftDisable writes the recorded values back, disables
 * the component and flashes again, so the next enable starts a fresh cycle. The saved values come
 * only from the player and the left skidmark, but they are restored to every assigned part and to
 * both skidmarks.
 */
using UnityEngine;
using System.Collections;

public class DriftBonus : MonoBehaviour {

    public GameObject[] drifterMusic;
    public GameObject player;
    public GameObject playerPart1;
    public GameObject playerPart2;
    public GameObject playerPart3;
    public GameObject playerPart4;
    public GameObject playerPart5;
    public GameObject playerPart6;

    public GameObject skidmarkLeft;
    public GameObject skidmarkRight;

    /// <summary>
    /// Values from before the bonus, captured in OnEnable and restored by DriftDisable.
    /// </summary>
    private float playerDrifting;
    private float burnoutWait;
    private float driftSensity;

    private Coroutine coroutine;
    private Coroutine coroutine2;
    private int songs;

    public CanvasGroup flash;

    public GameObject playerPartSaber; // нужен только для того, чтобы создание новой песни было сразу же дочерним узлом

    void OnEnable()
    {
        songs = 0;
        // These are read before the overrides below. Read afterwards, they would hold -1, 0 and
        // 0.001, and the bonus would never be undone.
        playerDrifting = player.GetComponent<PlayerController>().drift;
        burnoutWait = skidmarkLeft.GetComponent<Spawner>().burnoutWaitTime;
        driftSensity = skidmarkLeft.GetComponent<Spawner>().sensity;

        coroutine = StartCoroutine(DriftDisable());
        // The flash starts fully opaque, and the Flash coroutine clears it 0.1 seconds later.
        flash.alpha = 1f;

        coroutine2 = StartCoroutine(Flash());
        // songs is reset just above, so this branch runs on every enable and one track is spawned
        // per activation.
        if (songs == 0) {
            // Integer Random.Range excludes its maximum, so any index from 0 to Length - 1 can be
            // picked.
            GameObject drifterMusicPrefab 
                = drifterMusic[Random.Range (0, drifterMusic.Length)];
            GameObject drifterMusicPlay = Instantiate (drifterMusicPrefab,  Vector3.zero, Quaternion.identity);
            drifterMusicPlay.transform.parent=playerPartSaber.transform;           
            songs = 1;
        }


        // Drift -1 is set on the player unconditionally, and on each part only if that part is
        // assigned.
        player.GetComponent<PlayerController>().drift = -1;

            if (playerPart1 != null)
            {
                playerPart1.GetComponent<PlayerController>().drift = -1;
            }
            if (playerPart2 != null)
            {
                playerPart2.GetComponent<PlayerController>().drift = -1;
            }
            if (playerPart3 != null)
            {
                playerPart3.GetComponent<PlayerController>().drift = -1;
            }
            if (playerPart4 != null)
            {
                playerPart4.GetComponent<PlayerController>().drift = -1;
            }
            if (playerPart5 != null)
            {
                playerPart5.GetComponent<PlayerController>().drift = -1;
            }
            if (playerPart6 != null)
            {
                playerPart6.GetComponent<PlayerController>().drift = -1;
            }


            // Each assigned skidmark Spawner gets a burnoutWaitTime of 0, a sensity of 0.001 and
            // drifterBonus set to true. DriftDisable restores the first two from the left
            // spawner's saved values.
            if (skidmarkLeft != null)
            {
                skidmarkLeft.GetComponent<Spawner>().burnoutWaitTime = 0f;
                skidmarkLeft.GetComponent<Spawner>().sensity = 0.001f;
                skidmarkLeft.GetComponent<Spawner>().drifterBonus = true;
            }
            if (skidmarkRight != null)
            {
                skidmarkRight.GetComponent<Spawner>().burnoutWaitTime = 0f;
                skidmarkRight.GetComponent<Spawner>().sensity = 0.001f;
                skidmarkRight.GetComponent<Spawner>().drifterBonus = true;
            }
	
	}

    /// <summary>
    /// Runs once, 16 seconds after enabling, because the loop breaks after a single pass.
    /// </summary>
    IEnumerator DriftDisable()
    {
        yield return new WaitForSeconds(16f);
        while (true)
        {
            player.GetComponent<PlayerController>().drift = playerDrifting;

            if (playerPart1 != null)
            {
                playerPart1.GetComponent<PlayerController>().drift = playerDrifting;
            }
            if (playerPart2 != null)
            {
                playerPart2.GetComponent<PlayerController>().drift = playerDrifting;
            }
            if (playerPart3 != null)
            {
                playerPart3.GetComponent<PlayerController>().drift = playerDrifting;
            }
            if (playerPart4 != null)
            {
                playerPart4.GetComponent<PlayerController>().drift = playerDrifting;
            }
            if (playerPart5 != null)
            {
                playerPart5.GetComponent<PlayerController>().drift = playerDrifting;
            }
            if (playerPart6 != null)
            {
                playerPart6.GetComponent<PlayerController>().drift = playerDrifting;
            }

            if (skidmarkLeft != null)
            {
                skidmarkLeft.GetComponent<Spawner>().burnoutWaitTime = burnoutWait;
                skidmarkLeft.GetComponent<Spawner>().sensity = driftSensity;
                skidmarkLeft.GetComponent<Spawner>().drifterBonus = false;
            }
            if (skidmarkRight != null)
            {
                skidmarkRight.GetComponent<Spawner>().burnoutWaitTime = burnoutWait;
                skidmarkRight.GetComponent<Spawner>().sensity = driftSensity;
                skidmarkRight.GetComponent<Spawner>().drifterBonus = false;
            }

            // With the component disabled, DriftEnabler's enabled check lets a later pickup enable
            // it again, which reruns OnEnable. Setting enabled to false does not stop coroutines,
            // so the closing Flash still clears the overlay.
            this.enabled = false;
            flash.alpha = 1f;
            coroutine2 = StartCoroutine(Flash());
            break;
        }
    }

    /// <summary>
    /// Clears the flash overlay 0.1 seconds after each start, and both activation and expiry rely
    /// on it.
    /// </summary>
    IEnumerator Flash()
    {
        yield return new WaitForSeconds(0.1f);
        while (true)
        {
            flash.alpha = 0f;
            break;
        }
    }
 }
