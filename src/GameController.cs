/*
 * Runs one round of play. Start resets the counters, shows the in-game UI and launches four
 * spawning coroutines for hazards, coins, powerups and other objects. Each coroutine drops random
 * prefabs at a random x inside its spawn band. Points arrive through AddScore or AddScoreBonus,
 * and ScoreToShow counts the displayed value up one step at a time while shortening the hazard
 * delay. When the player object disappears, Update banks the score as coins, sets gameover and
 * zooms in. After its current wave, SpawnWaves then picks a random end screen. Saved state lives
 * in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

//spawns the hazards in the scene
public class GameController : MonoBehaviour {
	/// <summary>
	/// Picked uniformly by SpawnWaves, since the int overload of Random.Range excludes its upper
	/// bound. An empty array makes the indexing throw.
	/// </summary>
	public GameObject[] hazards;
	public GameObject[] powerups;
	public GameObject[] coins;
	public GameObject[] other;
	public GameObject[] music;
	public GameObject[] gameoverBonuses;
	public GameObject[] playerParts;
	/// <summary>
	/// The x value is the half-width of the spawn band, so x = 6 spawns between -6 and 6. The y and
	/// z values are used unchanged.
	/// </summary>
	public Vector3 spawnValues;
	public Vector3 coinsSpawnValues;
	public Vector3 powerupsSpawnValues;
	public Vector3 otherSpawnValues;
	/// <summary>
	/// The number of objects per wave, reused as the per-wave count by all four spawning
	/// coroutines.
	/// </summary>
	public int hazardCount;
	/// <summary>
	/// Shrunk by UpdateScore and ScoreToShow as the score grows, and held at 0.01 or more by
	/// Update.
	/// </summary>
	public float spawnWait;
	public float spawnWaitCoins;
	public float startWait;
	public float waveWait;

	//handles all the text in the game
	public Text scoreText;
	public Text gameOverText;
	public Text bonusText;
	public Text coinText;
	public Text highscoreText;
	public Text loadingText;
	public Text coinsText;
	/// <summary>
	/// The screen name logged in Start, only when an analytics instance exists.
	/// </summary>
	public string googleAnalytics;

	public GameObject restartButton;
	public GameObject touchPad;
	public GameObject shieldButton;
	public GameObject backButton;
	public GameObject shareButton;
	public GameObject background;
	public GameObject facebookButton;
	public AudioSource touchSound;
	public AudioSource burnout;
	//for the coins and explosion object
	public GameObject explosion;
	public GameObject coinGui;
	public GameObject coinGui2D;
	public GameObject tutorial;
	//new top score image
	public GameObject newTopText;
	public GameObject rateQuestion;
	public GameObject bonusCoinButton;
	public GameObject bonusTextBackground;
	public GameObject money;
	public GameObject player;
	public GameObject pauseButton;
	public GameObject quitMenu;
	/// <summary>
	/// Carries the Ads_Banner_Bottom component that is enabled when an interstitial is shown at
	/// game over.
	/// </summary>
	public GameObject gameController;

	//update icons
	public GameObject saberIcon;
	public GameObject shieldBigIcon;
	public GameObject shieldSmallIcon;
	public GameObject shooterIcon;
	public GameObject scalerIcon;
	public GameObject enemyScalerIcon;
	public GameObject disablerIcon;

	public Slider scaleSlider;
	public Slider shooterSlider;
	public Slider shieldSmallSlider;
	public Slider shieldBigSlider;
	public Slider enemyScalerSlider;
	public Slider enemyDisablerSlider;
	public Slider saberSlider;
	public CanvasGroup flash;

	/// <summary>
	/// Set by Update once the player object is gone, or by GameOver. The spawning coroutines check
	/// it after each wave to stop.
	/// </summary>
	public bool gameover;
	private bool restart;
	//score management
	private int score;
	private int scoreToShow;
	/// <summary>
	/// Stays 1 until AddCoins has run after the player's loss, so the score is banked only once
	/// rather than every frame.
	/// </summary>
	private int onoff;
	/// <summary>
	/// Zero until SpawnWaves draws the end-screen choice, so the back-key handling in Update does
	/// nothing before then.
	/// </summary>
	private int randomRate;
	/// <summary>
	/// Becomes 1 once a game-over bonus has been spawned, so only one appears per round.
	/// </summary>
	private int bonuses;
	private int songs;
	private int bonusSwitch;
	/// <summary>
	/// Uses integer division before the float conversion, so a score of 250 gives 2.
	/// </summary>
	public float scoreController;
	/// <summary>
	/// Grows by a third of the frame time, so the game-over zoom from 10 to 1 takes about 3
	/// seconds.
	/// </summary>
	private float elapsed;
	/// <summary>
	/// Holds the SpawnWaves handle that SpawnDisabler stops and SpawnEnabler replaces.
	/// </summary>
	public Coroutine coroutine;
	public Coroutine coroutine2;
	public Coroutine coroutine3;
	/// <summary>
	/// Stays 0 until a Flash coroutine finishes. Until then Update sets the overlay to full alpha
	/// and starts a Flash on every game-over frame.
	/// </summary>
	private int coroutineOnce;
	private AudioSource audioSound;
	private RandomTexture randomTexture;
	private RandomTexture randomTexture1;
	private RandomTexture randomTexture2;
	/// <summary>
	/// Unity's overloaded == makes this compare equal to null once the player GameObject is
	/// destroyed, which is how Update detects the loss.
	/// </summary>
	private GameObject playerObject;
	private InterstitialAd interstitial;
	private GameObject removeMusic;

	void Start () {
		Screen.orientation = ScreenOrientation.AutoRotation;
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen (googleAnalytics);
		}
		//ads
		RequestInterstitial ();
		// The interstitial object must exist before this check, so RequestInterstitial has to run
		// first.
		if (!interstitial.IsLoaded ()) {
			LoadAd ();
		}
		// PauseMenu leaves the listener paused, and RestartGame reloads the scene without undoing
		// that.
		AudioListener.pause = false;
		score = 0;
		scoreToShow = 0;
		onoff = 1;
		bonuses = 0;
		songs = 0;
		bonusSwitch = 0;
		UpdateScore ();
		// Only the hazard coroutine's handle is kept, so SpawnDisabler can stop hazards but not
		// coins, powerups or other objects.
		coroutine = StartCoroutine (SpawnWaves ());
		StartCoroutine (SpawnCoins ());
		StartCoroutine (SpawnPowerups ());
		StartCoroutine (SpawnOther ());
		gameover = false;
		restart = false;
		//enable/disable static UI buttons
		restartButton.SetActive (false);
		pauseButton.SetActive (true);
		backButton.SetActive (false);
		shareButton.SetActive (false);
		coinGui2D.SetActive (false);
		background.SetActive (false);
		money.SetActive (false);
		touchPad.SetActive (true);
		tutorial.SetActive (false);
		newTopText.SetActive (false);
		gameOverText.text = "";
		bonusText.text = "Collect As Manny Coins As You Can!";
		// GetInt returns 0 when the key has never been saved.
		coinsText.text = "$: " + PlayerPrefs.GetInt ("coins");
		coinText.text = "";
		loadingText.text = "";
		BonusesText ();
		//lerp the camera on start
		Camera.main.orthographicSize = Mathf.Lerp (10f, 100f, Time.time * 5f);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		audioSound = GetComponent<AudioSource> ();
		playerObject = player;
		//if it does not exist, set rate
		if (!PlayerPrefs.HasKey ("rate")) {
			PlayerPrefs.SetInt ("rate", 2);
		}
		// The tutorial shows on the first run and whenever the saved top score is still 0.
		if (PlayerPrefs.HasKey ("highscore")) {
			highscoreText.text = "Top: " + PlayerPrefs.GetInt ("highscore");
			if (PlayerPrefs.GetInt ("highscore") == 0) {
				coroutine2 = StartCoroutine (Tutorial ());
			}
		} else {
			//first run, load tutorial
			PlayerPrefs.SetInt ("highscore", score);
			highscoreText.text = "Top: " + PlayerPrefs.GetInt ("highscore");
			coroutine2 = StartCoroutine (Tutorial ());
		}
		// Update sets this flag when a round ends with no score. It forces the tutorial once and
		// is then cleared.
		if (PlayerPrefs.GetInt ("tutorial") == 1) {
			coroutine2 = StartCoroutine (Tutorial ());
			PlayerPrefs.SetInt ("tutorial", 0);
		}
		removeMusic = GameObject.FindWithTag ("MenuMusic");
		Destroy (removeMusic);
	}

	void Update () {
		if (!gameover) {
			// Zooms from size 1 to 10 over the first 2 seconds after the level loads, so at 1 s
			// the size is 5.5.
			Camera.main.orthographicSize = Mathf.Lerp (1f, 10f, Time.timeSinceLevelLoad / 2f);
		}
		// Everything in this block repeats on every frame after game over.
		if (gameover) {
			saberIcon.GetComponent<Image> ().enabled = false;
			shieldBigIcon.GetComponent<Image> ().enabled = false;
			shieldSmallIcon.GetComponent<Image> ().enabled = false;
			shooterIcon.GetComponent<Image> ().enabled = false;
			scalerIcon.GetComponent<Image> ().enabled = false;
			enemyScalerIcon.GetComponent<Image> ().enabled = false;
			disablerIcon.GetComponent<Image> ().enabled = false;
			pauseButton.SetActive (false);
			//flash the screen
			if (coroutineOnce == 0) {
				flash.alpha = 1f;
				coroutine3 = StartCoroutine (Flash ());
			}
			for (int i = 0; i < playerParts.Length; i++) {
				Destroy (playerParts [i].gameObject);
			}
			if (burnout != null) {
				burnout.Stop ();
			}
			elapsed += Time.deltaTime / 3f;
			// Lerp clamps its t value, so once elapsed reaches 1 the size is exactly 1. The
			// equality test below relies on that.
			Camera.main.orthographicSize = Mathf.Lerp (10f, 1f, elapsed);
			coinText.text = "";
			scaleSlider.value = 0f;
			shooterSlider.value = 0f;
			shieldSmallSlider.value = 0f;
			shieldBigSlider.value = 0f;
			enemyScalerSlider.value = 0f;
			enemyDisablerSlider.value = 0f;
			saberSlider.value = 0f;
			if (score == 0) {
				PlayerPrefs.SetInt ("tutorial", 1);
			}
			// Shows the bonus-coin button once, only for end-screen choice 4, after the zoom has
			// finished.
			if (randomRate == 4 && bonusSwitch == 0 && Camera.main.orthographicSize == 1f) {
				bonusCoinButton.SetActive (true);
				bonusSwitch = 1;
			}
		}
		if (spawnWait < 0.01) {
			spawnWait = 0.01f;
		}
		// A destroyed player both triggers the game-over state and banks the coins.
		if (playerObject == null) {
			//add coins and score
			if (onoff == 1) {
				AddCoins ();
				onoff = 0;
			}
			gameover = true;
			touchPad.SetActive (false);
			shieldButton.SetActive (false);
			tutorial.SetActive (false);
		}
		// With choices 1 or 2, the back key returns to the menu. With choice 3, it closes the
		// rating prompt and shows the normal end panel without changing "rate". Choice 4 is
		// ignored.
		if (Input.GetKeyDown (KeyCode.Escape) && gameover) {
			if (randomRate == 1 || randomRate == 2 || randomRate == 5) {
				touchSound.Play ();
				BackToMenu ();
			}
			if (randomRate == 3) {
				touchSound.Play ();
				rateQuestion.SetActive (false);
				gameOverText.text = "Game Over\nRest in Pixels";
				bonusText.text = "";
				coinsText.text = "$: " + PlayerPrefs.GetInt ("coins");
				background.SetActive (true);
				money.SetActive (true);
				restartButton.SetActive (true);
				backButton.SetActive (true);
				shareButton.SetActive (true);
				coinText.enabled = true;
				coinGui2D.SetActive (true);
				restart = true;
			}
		}
	}

	IEnumerator SpawnWaves () {
		// The first wave waits startWait seconds.
		yield return new WaitForSeconds (startWait);
		while (true) {
			//spawn the hazards until the max game is reached
			for (int i = 0; i < hazardCount; i++) {
				//pick a random value from the object array for the hazards
				GameObject hazard = hazards [Random.Range (0, hazards.Length)];
				//generate a random value for x y z, using original y and z spawn values
				Vector3 spawnPosition = new Vector3 (Random.Range (-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
				Quaternion spawnRotation = Quaternion.identity;
				Instantiate (hazard, spawnPosition, spawnRotation);
				//scale the spawn wait speed using the score
				yield return new WaitForSeconds (spawnWait - score / 1000f);
			}
			//when the wave is finished, wait the wave wait timer then start the following
			yield return new WaitForSeconds (waveWait);

			// Game over is checked only after a full wave plus waveWait, so the end screen appears
			// at that point.
			if (gameover) {
				coinText.enabled = false;
				if (interstitial.IsLoaded ()) {
					interstitial.Show ();
					gameController.GetComponent<Ads_Banner_Bottom> ().enabled = true;
					gameController.GetComponent<Ads_Banner_Bottom> ().ShowBannerBottom ();
				}
				MusicPlay ();
				// The int overload returns 1, 2, 3 or 4.
				randomRate = Random.Range (1, 5);
				// Each break here leaves the while loop, which ends SpawnWaves for the round.
				if (randomRate == 1 || randomRate == 2 || randomRate == 5) {
					restartButton.SetActive (true);
					backButton.SetActive (true);
					shareButton.SetActive (true);
					coinText.enabled = true;
					coinGui2D.SetActive (true);
					restart = true;
					break;
				}
				if (randomRate == 3) {
					if (PlayerPrefs.GetInt ("rate") == 1) {
						restartButton.SetActive (true);
						backButton.SetActive (true);
						shareButton.SetActive (true);
						coinText.enabled = true;
						coinGui2D.SetActive (true);
						restart = true;
						break;
					}
					//Rate var in PlayerPrefs is 2, Ask the player
					if (PlayerPrefs.GetInt ("rate") == 2) {
						coinText.enabled = true;
						coinGui2D.SetActive (true);
						gameOverText.text = "";
						background.SetActive (false);
						money.SetActive (false);
						rateQuestion.SetActive (true);
						bonusText.text = "";
						break;
					}
					// After a "remind later" answer this round skips the prompt and sets "rate"
					// back to 2, so the next choice of 3 asks again.
					if (PlayerPrefs.GetInt ("rate") == 0) {
						restartButton.SetActive (true);
						backButton.SetActive (true);
						shareButton.SetActive (true);
						coinText.enabled = true;
						coinGui2D.SetActive (true);
						restart = true;
						PlayerPrefs.SetInt ("rate", 2);
						break;
					}
				}
				// Hides the end panel and spawns one random bonus prefab at a fixed point.
				// BonusDisableWait is what restores the panel in this branch.
				if (randomRate == 4) {
					coinText.enabled = true;
					coinGui2D.SetActive (true);
					gameOverText.text = "";
					background.SetActive (false);
					money.SetActive (false);
					if (bonuses == 0) {
						bonusText.text = "";
						GameObject gameoverBonus = gameoverBonuses [Random.Range (0, gameoverBonuses.Length)];
						Instantiate (gameoverBonus, new Vector3 (0f, 2f, 4.2f), Quaternion.identity);
						bonuses = 1;
					}
					break;
				}
			}
		}
	}

	IEnumerator SpawnCoins () {
		yield return new WaitForSeconds (startWait);
		while (true) {
			//spawn coins until the max game count is reached
			for (int i = 0; i < hazardCount; i++) {
				//pick a random value from the object array for the coins
				GameObject coin = coins [Random.Range (0, coins.Length)];
				//generate a random value for x y z, using original y and z spawn values
				Vector3 spawnPosition = new Vector3 (Random.Range (-coinsSpawnValues.x, coinsSpawnValues.x), coinsSpawnValues.y, coinsSpawnValues.z);
				Quaternion spawnRotation = Quaternion.identity;
				Instantiate (coin, spawnPosition, spawnRotation);
				// Uses the same score-based shortening as hazards, but starts from spawnWaitCoins.
				yield return new WaitForSeconds (spawnWaitCoins - score / 1000f);
			}
			yield return new WaitForSeconds (waveWait);
			// Coins stop after the first wave that ends with gameover set.
			if (gameover) {
				break;
			}
		}
	}

	IEnumerator SpawnPowerups () {
		// The int overload gives a whole number of seconds from 2 to 9.
		yield return new WaitForSeconds (Random.Range (2, 10));
		while (true) {
			//spawn the powerups until the max game is reached
			for (int i = 0; i < hazardCount; i++) {
				//pick a random value from the object array for the powerups
				GameObject powerup = powerups [Random.Range (0, powerups.Length)];
				//generate a random value for x y z, using original y and z spawn values
				Vector3 spawnPosition = new Vector3 (Random.Range (-powerupsSpawnValues.x, powerupsSpawnValues.x), powerupsSpawnValues.y, powerupsSpawnValues.z);
				Quaternion spawnRotation = Quaternion.identity;
				Instantiate (powerup, spawnPosition, spawnRotation);
				yield return new WaitForSeconds (Random.Range (2, 10) - score / 1000f);
			}
			yield return new WaitForSeconds (waveWait);
			if (gameover) {
				break;
			}
		}
	}

	IEnumerator SpawnOther () {
		yield return new WaitForSeconds (Random.Range (2, 10));
		while (true) {
			for (int i = 0; i < hazardCount; i++) {
				GameObject otherObject = other [Random.Range (0, other.Length)];
				Vector3 spawnPosition = new Vector3 (Random.Range (-otherSpawnValues.x, otherSpawnValues.x), otherSpawnValues.y, otherSpawnValues.z);
				Quaternion spawnRotation = Quaternion.identity;
				Instantiate (otherObject, spawnPosition, spawnRotation);
				yield return new WaitForSeconds (Random.Range (2, 10) - score / 1000f);
			}
			yield return new WaitForSeconds (waveWait);
			if (gameover) {
				break;
			}
		}
	}

	/// <summary>
	/// Each call starts its own ScoreToShow coroutine. While several are running, each one advances
	/// the display.
	/// </summary>
	public void AddScore (int newScoreValue) {
		score += newScoreValue;
		UpdateScore ();
		StartCoroutine (ScoreToShow ());
	}

	/// <summary>
	/// Shows the trailing value rather than the real total. It also cuts spawnWait by score/1000 on
	/// each call while above 0.01, so spawnWait 1 with score 100 becomes 0.9.
	/// </summary>
	void UpdateScore () {
		scoreText.text = "x " + scoreToShow;
		scoreController = score / 100;
		if (spawnWait > 0.01) {
			spawnWait = spawnWait - score / 1000f;
		}
	}

	//spawns new hazards
	public void SpawnEnabler () {
		// The new SpawnWaves waits startWait again before its first hazard.
		coroutine = StartCoroutine (SpawnWaves ());
	}

	//stops spawning the current hazard
	public void SpawnDisabler () {
		// Stops only the handle stored last.
		StopCoroutine (coroutine);
	}

	//when player dies change text
	public void GameOver () {
		gameOverText.text = "Game Over\nRest in Pixels";
		bonusText.text = "";
		coinsText.text = "$: " + PlayerPrefs.GetInt ("coins");
		background.SetActive (true);
		money.SetActive (true);
		gameover = true;
		touchPad.SetActive (false);
		coinGui2D.SetActive (true);
		shieldButton.SetActive (false);
		//If the score added is bigger then the highscore, make this the highscore
		if (score > PlayerPrefs.GetInt ("highscore")) {
			PlayerPrefs.SetInt ("highscore", score);
			highscoreText.text = "Top: " + PlayerPrefs.GetInt ("highscore");
			//new top score enabled
			newTopText.SetActive (true);
		}
	}

	//restart the game level
	public void RestartGame () {
		//randomize texture for better effect
		GameObject road = GameObject.FindWithTag ("Road");
		if (road != null) {
			randomTexture = road.GetComponentInChildren<RandomTexture> ();
			if (randomTexture != null) {
				randomTexture.Restart ();
			}
		}
		GameObject grassLeft = GameObject.FindWithTag ("GrassLeft");
		if (grassLeft != null) {
			randomTexture1 = grassLeft.GetComponentInChildren<RandomTexture> ();
			if (randomTexture1 != null) {
				randomTexture1.Restart ();
			}
		}
		GameObject grassRight = GameObject.FindWithTag ("GrassRight");
		if (grassRight != null) {
			randomTexture2 = grassRight.GetComponentInChildren<RandomTexture> ();
			if (randomTexture2 != null) {
				randomTexture2.Restart ();
			}
		}
		// Start creates a fresh interstitial after the reload.
		interstitial.Destroy ();
		Application.LoadLevel (Application.loadedLevel);
	}

	public void BonusesText () {
		StartCoroutine (BonusText ());
	}

	//Bonuses text coroutine
	IEnumerator BonusText () {
		yield return new WaitForSeconds (3f);
		while (true) {
			bonusText.text = "";
			break;
		}
	}

	public void Bonuses2Text () {
		StartCoroutine (Bonus2Text ());
	}

	//Bonus2 text coroutine
	IEnumerator Bonus2Text () {
		yield return new WaitForSeconds (0f);
		while (true) {
			bonusText.text = "";
			break;
		}
	}

	public void CoinsText () {
		// Clears the coin text 0.5 s later.
		StartCoroutine (CoinText ());
	}

	//Coin text coroutine
	IEnumerator CoinText () {
		yield return new WaitForSeconds (0.5f);
		while (true) {
			coinText.text = "";
			break;
		}
	}

	//ScoreToShow coroutine
	IEnumerator ScoreToShow () {
		// Each step adds one, spawns an explosion at the coin icon, plays the sound and waits 0.05
		// s. A jump from 0 to 5 therefore animates over about 0.25 s.
		while (true) {
			if (score != scoreToShow) {
				scoreToShow = scoreToShow + 1;
				scoreText.text = "x " + scoreToShow;
				Instantiate (explosion, coinGui.transform.position, coinGui.transform.rotation);
				audioSound.Play ();
				yield return new WaitForSeconds (0.05f);
				scoreController = score / 100;
				if (spawnWait > 0.01) {
					spawnWait = spawnWait - score / 1000f;
				}
			}
			if (score == scoreToShow) {
				break;
			}
			// Pulls the display back when another running ScoreToShow has already pushed it past
			// the real score.
			if (score <= scoreToShow) {
				scoreToShow = score;
				break;
			}
		}
		if (score <= scoreToShow) {
			scoreToShow = score;
		}
	}

	//back to start menu
	public void BackToMenu () {
		// Time scale and audio are restored here because this is reachable from the pause menu,
		// where both are stopped.
		Time.timeScale = 1f;
		AudioListener.pause = false;
		loadingText.text = "Loading...";
		interstitial.Destroy ();
		// Removes the settings, road and grass objects before the menu scene loads.
		Destroy (GameObject.Find ("ControllSettings"));
		Destroy (GameObject.FindWithTag ("Road"));
		Destroy (GameObject.FindWithTag ("GrassLeft"));
		Destroy (GameObject.FindWithTag ("GrassRight"));
		Application.LoadLevel ("MainMenu");
	}

	//post score to facebook
	public void Share () {
		// The int overload appends a number from 1 to 9 after the score.
		Application.OpenURL ("https://facebook.com/sharer/sharer.php?u=http://share.example/share_pixelracing3d.php?score=" + score + ":" + Random.Range (1, 10));
	}

	//wait 3 seconds then enable tutorial screen
	IEnumerator Tutorial () {
		// The tutorial screen appears 3 seconds after the round starts.
		yield return new WaitForSeconds (3f);
		while (true) {
			tutorial.SetActive (true);
			break;
		}
	}

	void AddCoins () {
		// Adds the whole round score to the saved balance, so 40 coins plus a score of 12 gives
		// 52.
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + score);
		coinsText.text = "$: " + PlayerPrefs.GetInt ("coins");
	}

	void RequestInterstitial () {
		string id = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		// Only creates the ad object. LoadAd requests its content.
		interstitial = new InterstitialAd (id);
	}

	void LoadAd () {
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}

	public void MusicPlay () {
		//make sure only one song is playing
		if (songs == 0) {
			//randomly choose a song to play
			GameObject song = music [Random.Range (0, music.Length)];
			Instantiate (song, Vector3.zero, Quaternion.identity);
			songs = 1;
		}
	}

	//check if browser or device, open specific url
	public void RateApp () {
		// Platforms not listed here open no page but still go on to close the prompt.
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME");
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL ("https://itunes.apple.com/us/app/apple-store/idYOUR_APP_ID");
		}
		if (Application.platform == RuntimePlatform.WP8Player) {
			Application.OpenURL ("https://www.microsoft.com/store/apps/YOUR_STORE_ID");
		}
		if (Application.platform == RuntimePlatform.WSAPlayerX86) {
			Application.OpenURL ("https://www.microsoft.com/store/apps/YOUR_STORE_ID");
		}
		if (Application.platform == RuntimePlatform.WSAPlayerX64) {
			Application.OpenURL ("https://www.microsoft.com/store/apps/YOUR_STORE_ID");
		}
		if (Application.platform == RuntimePlatform.WSAPlayerARM) {
			Application.OpenURL ("https://www.microsoft.com/store/apps/YOUR_STORE_ID");
		}
		//save the prefs as 1 saying the player has already rated
		PlayerPrefs.SetInt ("rate", 1);
		rateQuestion.SetActive (false);
		gameOverText.text = "Game Over\nRest in Pixels";
		bonusText.text = "";
		coinsText.text = "$: " + PlayerPrefs.GetInt ("coins");
		background.SetActive (true);
		money.SetActive (true);
		restartButton.SetActive (true);
		backButton.SetActive (true);
		shareButton.SetActive (true);
		coinText.enabled = true;
		coinGui2D.SetActive (true);
		restart = true;
	}

	/// <summary>
	/// Same end panel as RateApp, but without opening a store page.
	/// </summary>
	public void NeverRemind () {
		PlayerPrefs.SetInt ("rate", 1);
		rateQuestion.SetActive (false);
		gameOverText.text = "Game Over\nRest in Pixels";
		bonusText.text = "";
		coinsText.text = "$: " + PlayerPrefs.GetInt ("coins");
		background.SetActive (true);
		money.SetActive (true);
		restartButton.SetActive (true);
		backButton.SetActive (true);
		shareButton.SetActive (true);
		coinText.enabled = true;
		coinGui2D.SetActive (true);
		restart = true;
	}

	public void RemindLater () {
		// A value of 0 skips the next prompt. SpawnWaves then resets it to 2.
		PlayerPrefs.SetInt ("rate", 0);
		rateQuestion.SetActive (false);
		gameOverText.text = "Game Over\nRest in Pixels";
		bonusText.text = "";
		coinsText.text = "$: " + PlayerPrefs.GetInt ("coins");
		background.SetActive (true);
		money.SetActive (true);
		restartButton.SetActive (true);
		backButton.SetActive (true);
		shareButton.SetActive (true);
		coinText.enabled = true;
		coinGui2D.SetActive (true);
		restart = true;
	}

	public void BonusDisabler () {
		StartCoroutine (BonusDisableWait ());
	}

	//wait a few seconds then disable the screen and run the code
	IEnumerator BonusDisableWait () {
		// Restores the end panel 3 seconds after the call and also hides the bonus text
		// background.
		while (true) {
			yield return new WaitForSeconds (3f);
			rateQuestion.SetActive (false);
			gameOverText.text = "Game Over\nRest in Pixels";
			bonusText.text = "";
			bonusTextBackground.SetActive (false);
			coinsText.text = "$: " + PlayerPrefs.GetInt ("coins");
			bonusText.text = "";
			background.SetActive (true);
			money.SetActive (true);
			restartButton.SetActive (true);
			backButton.SetActive (true);
			shareButton.SetActive (true);
			coinGui2D.SetActive (true);
			restart = true;
			break;
		}
	}

	//adding score bonus
	public void AddScoreBonus (int newScoreValue) {
		// Adds the saved "bonuscoins" value as well, so a stored 5 plus 10 adds 15. A missing key
		// adds 0.
		score = score + PlayerPrefs.GetInt ("bonuscoins");
		score += newScoreValue;
		UpdateScore ();
		StartCoroutine (ScoreToShow ());
	}

	//turn off flash
	IEnumerator Flash () {
		// Clears the overlay 0.05 s after game over and sets coroutineOnce so Update stops
		// restarting it.
		yield return new WaitForSeconds (0.05f);
		while (true) {
			flash.alpha = 0f;
			coroutineOnce = 1;
			break;
		}
	}

	//when paused, turn the game time to 0, no movement and disable audio
	public void PauseMenu () {
		// WaitForSeconds uses scaled time, so a time scale of 0 also freezes every spawning
		// coroutine.
		Time.timeScale = 0f;
		AudioListener.pause = true;
		pauseButton.SetActive (false);
		quitMenu.SetActive (true);
		bonusText.enabled = false;
		coinText.enabled = false;
		shieldButton.SetActive (false);
	}

	//when paused and presses no, turn the game time to 1, allow movement and enable audio
	public void PauseMenuNo () {
		// Undoes PauseMenu, including the shield button that PauseMenu hid.
		Time.timeScale = 1f;
		AudioListener.pause = false;
		pauseButton.SetActive (true);
		quitMenu.SetActive (false);
		bonusText.enabled = true;
		coinText.enabled = true;
		shieldButton.SetActive (true);
	}
}
