/*
 * Runs the shrink pickup for 14 seconds. For the first 10 seconds, it eases the player and every
 * object tagged Shield toward half scale and raises their audio pitch. For the last 4 seconds, it
 * eases them back to full size and normal pitch. Each enable resets the state, shows the icon and
 * starts ScaleBack. ScaleBack flips the phase flags, the first regrow step starts TurnScriptOff,
 * and that coroutine clears the timers, informs the game controller and disables the component.
 * Throughout, positions are held to the same track limits the player controller uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerScaler : MonoBehaviour {
	
	GameObject scaled;
	GameObject[] shields;
	/// <summary>
	/// scaling marks the shrink phase and scalingBack the regrow phase. elapsed times shrinking and
	/// drives the bar, while elapsed2 times regrowing. Both grow at a third of real time, so a Lerp
	/// factor reaches 1 after 3 seconds.
	/// </summary>
	bool scaling = true;
	bool scalingBack = false;
	float elapsed = 0.0f;
	float elapsed2 = 0.0f;
	/// <summary>
	/// Audio pitch rises from 1 to 3 while shrinking and falls from 3 to 1 while regrowing.
	/// </summary>
	float startPitch = 1f;
	float highPitch = 3f;
	private Vector3 original ;
	private Vector3 small ;
	
	public Slider progressbar;
	public Coroutine coroutine;
	public Coroutine coroutine2;
	/// <summary>
	/// 0 until the regrow phase has started TurnScriptOff; it keeps that coroutine from being
	/// started twice.
	/// </summary>
	int turnOffSwitch = 0;
	public GameObject scalerIcon;
	
	public GameObject gameController;
	public GameObject player;
	
	void OnEnable ()
	{
		scaling = true;
		scalingBack = false;
		elapsed = 0.0f;
		elapsed2 = 0.0f;
		turnOffSwitch = 0;
		original = new Vector3(1f, 1f, 1f);
		small = new Vector3(0.5f, 0.5f, 0.5f);
		
		// 14 is the 10 second ScaleBack wait plus the 4 second TurnScriptOff wait, so the bar
		// empties as the effect ends.
		progressbar.maxValue = 14f;
		coroutine = StartCoroutine(ScaleBack()); 
		
		
		scalerIcon.GetComponent<Image>().enabled = true;
		
		

		
		
		
	}
	
	void FixedUpdate()
	{
		original = new Vector3(1f, 1f, 1f);
		small = new Vector3(0.5f, 0.5f, 0.5f);
		
		// This runs in both phases, so the bar drains the whole time. For example, after 6 seconds
		// elapsed is 2 and the bar reads 14 - 6 = 8.
		elapsed += Time.deltaTime / 3;
		
		progressbar.value = progressbar.maxValue - (elapsed * 3);
		
		if (scaling == true){


			scaled = player;
			
			
			// Lerp from the current scale with a growing factor, which Unity clamps to 1. The
			// scale closes in on 0.5 quickly and sits exactly there from 3 seconds on.
			scaled.transform.localScale = Vector3.Lerp(scaled.transform.localScale, small, elapsed);
				scaled.transform.localRotation = Quaternion.identity;

				// Pitch is 1 at the start, 2 after 1.5 seconds and 3 from 3 seconds on. The player
				// must carry an AudioSource.
				scaled.GetComponent<AudioSource>().pitch = Mathf.Lerp(startPitch, highPitch, elapsed);
			
		
				// Track limits on the transform: x in [-5, 5], y pinned to 0, z in [-2, 8].
				if (scaled.transform.position.x < -5)
				{
					scaled.transform.position = new Vector3 (-5, scaled.transform.position.y, scaled.transform.position.z);
				}
				if (scaled.transform.position.x > 5)
				{
					scaled.transform.position = new Vector3 (5, scaled.transform.position.y, scaled.transform.position.z);
				}
				if (scaled.transform.position.y < -0.01f)
				{
					scaled.transform.position = new Vector3 (scaled.transform.position.x, 0.0f, scaled.transform.position.z);
				}
				if (scaled.transform.position.y > 0.01f)
				{
					scaled.transform.position = new Vector3 (scaled.transform.position.x, 0.0f, scaled.transform.position.z);
				}
				if (scaled.transform.position.z < -2)
				{
					scaled.transform.position = new Vector3 (scaled.transform.position.x, scaled.transform.position.y, -2);
				}
				if (scaled.transform.position.z > 8)
				{
					scaled.transform.position = new Vector3 (scaled.transform.position.x, scaled.transform.position.y, 8);
				}
			
				// Searched on every step, so shields that appear during the effect shrink too.
				// Each one must carry an AudioSource.
				shields = GameObject.FindGameObjectsWithTag("Shield");
				foreach(GameObject shield in shields)
				{
			
					if (shield != null){
						
						shield.transform.localScale = Vector3.Lerp(shield.transform.localScale, small, elapsed);
						shield.GetComponent<AudioSource>().pitch = Mathf.Lerp(startPitch, highPitch, elapsed);
					
					
						if (shield.transform.position.x < -5)
						{
							shield.transform.position = new Vector3 (-5, shield.transform.position.y, shield.transform.position.z);
						}
						if (shield.transform.position.x > 5)
						{
							shield.transform.position = new Vector3 (5, shield.transform.position.y, shield.transform.position.z);
						}
						if (shield.transform.position.y < -0.01f)
						{
							shield.transform.position = new Vector3 (shield.transform.position.x, 0.0f, shield.transform.position.z);
						}
						if (shield.transform.position.y > 0.01f)
						{
							shield.transform.position = new Vector3 (shield.transform.position.x, 0.0f, shield.transform.position.z);
						}
						if (shield.transform.position.z < -2)
						{
							shield.transform.position = new Vector3 (shield.transform.position.x, shield.transform.position.y, -2);
						}
						if (shield.transform.position.z > 8)
						{
							shield.transform.position = new Vector3 (shield.transform.position.x, shield.transform.position.y, 8);
						}
					}
				}
		}
		
		
		// Reached once ScaleBack has flipped the flags after 10 seconds.
		if (scalingBack == true){
			if (turnOffSwitch == 0)
			{
				// The first regrow step starts the 4 second shutdown timer, and the switch stops
				// later steps from starting another.
				coroutine2 = StartCoroutine(TurnScriptOff());
				turnOffSwitch = 1;
			}
			
			elapsed2 += Time.deltaTime / 3;



					scaled = player;

			
			
					// Mirror of the shrink step toward scale 1 and pitch 1, driven by elapsed2,
					// which ScaleBack reset to 0. Full size is reached after 3 of the 4 regrow
					// seconds.
					scaled.transform.localScale = Vector3.Lerp(scaled.transform.localScale, original, elapsed2);
					scaled.GetComponent<AudioSource>().pitch = Mathf.Lerp(highPitch, startPitch, elapsed2);
			
			
					if (scaled.transform.position.x < -5)
					{
						scaled.transform.position = new Vector3 (-5, scaled.transform.position.y, scaled.transform.position.z);
					}
					if (scaled.transform.position.x > 5)
					{
						scaled.transform.position = new Vector3 (5, scaled.transform.position.y, scaled.transform.position.z);
					}
					if (scaled.transform.position.y < -0.01f)
					{
						scaled.transform.position = new Vector3 (scaled.transform.position.x, 0.0f, scaled.transform.position.z);
					}
					if (scaled.transform.position.y > 0.01f)
					{
						scaled.transform.position = new Vector3 (scaled.transform.position.x, 0.0f, scaled.transform.position.z);
					}
					if (scaled.transform.position.z < -2)
					{
						scaled.transform.position = new Vector3 (scaled.transform.position.x, scaled.transform.position.y, -2);
					}
					if (scaled.transform.position.z > 8)
					{
						scaled.transform.position = new Vector3 (scaled.transform.position.x, scaled.transform.position.y, 8);
					}
			
			shields = GameObject.FindGameObjectsWithTag("Shield");
			foreach(GameObject shield in shields)
			{
				
				if (shield != null){
					
					shield.transform.localScale = Vector3.Lerp(shield.transform.localScale, original, elapsed2);
					shield.GetComponent<AudioSource>().pitch = Mathf.Lerp(highPitch, startPitch, elapsed2);
					
					
					if (shield.transform.position.x < -5)
					{
						shield.transform.position = new Vector3 (-5, shield.transform.position.y, shield.transform.position.z);
					}
					if (shield.transform.position.x > 5)
					{
						shield.transform.position = new Vector3 (5, shield.transform.position.y, shield.transform.position.z);
					}
					if (shield.transform.position.y < -0.01f)
					{
						shield.transform.position = new Vector3 (shield.transform.position.x, 0.0f, shield.transform.position.z);
					}
					if (shield.transform.position.y > 0.01f)
					{
						shield.transform.position = new Vector3 (shield.transform.position.x, 0.0f, shield.transform.position.z);
					}
					if (shield.transform.position.z < -2)
					{
						shield.transform.position = new Vector3 (shield.transform.position.x, shield.transform.position.y, -2);
					}
					if (shield.transform.position.z > 8)
					{
						shield.transform.position = new Vector3 (shield.transform.position.x, shield.transform.position.y, 8);
					}
				}
				
			}
		}
		
		
		
	}
	
	
	/// <summary>
	/// Waits 10 seconds, then ends shrinking and starts regrowing. The loop body runs only once
	/// because of yield break.
	/// </summary>
	IEnumerator ScaleBack()
	{
		yield return new WaitForSeconds(10f);
		while (true) {
			scaling = false;
			elapsed2 = 0.0f;
			scalingBack = true;
			yield break;
		}
	}
	
	/// <summary>
	/// Four seconds after regrowing starts, it clears both timers, reports to the game controller
	/// through Bonuses2Text, disables this component, stops the stored coroutines and hides the
	/// icon.
	/// </summary>
	IEnumerator TurnScriptOff()
	{
		yield return new WaitForSeconds(4f);
		while (true)
		{
			
			elapsed = 0f;
			elapsed2 = 0f;
			
			
			gameController.GetComponent<GameController>().Bonuses2Text();
			
			scalingBack = false;
			
			// Disabling stops FixedUpdate; it does not by itself stop coroutines already running
			// on this component.
			enabled = false;

			StopCoroutine(coroutine);
			StopCoroutine(coroutine2);
			
			
			scalerIcon.GetComponent<Image>().enabled = false;
			
			yield break;
		}
	}
}
