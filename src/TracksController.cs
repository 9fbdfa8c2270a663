/*
 * Runs the track shop. The saved integer under "tracks" is the number of the next track on sale,
 * from 2 up to 12, where 12 means every track is bought; the saved "coins" balance pays for it.
 * Start rebuilds the menu from that number. Question opens a confirm panel for the track on sale,
 * or plays a sound when the balance is short, and No or Buy close it again. Buy spends coins,
 * unlocks the next track and raises the saved number by one. All three handlers therefore act only
 * on whichever track is currently on sale.
 */
using UnityEngine;
using UnityEngine.UI;

public class TracksController : MonoBehaviour {

	/// <summary>
	/// Balance label; only Buy rewrites it here, in the form "$: 250".
	/// </summary>
	public Text coinsText;
	/// <summary>
	/// Played by Question when the balance is below the price of the track on sale.
	/// </summary>
	public AudioSource noMoney;
	/// <summary>
	/// Each track has up to four objects: Buy is the purchase button, Question the confirm panel,
	/// Enabled the unlocked state, and Locked is hidden once the track before it is bought. Track 2
	/// has no Locked field, and it is the first on sale by default.
	/// </summary>
	public GameObject track2Buy;
	public GameObject track2Enabled;
	public GameObject track2Question;
	public GameObject track3Buy;
	public GameObject track3Enabled;
	public GameObject track3Question;
	public GameObject track3Locked;
	public GameObject track4Buy;
	public GameObject track4Enabled;
	public GameObject track4Question;
	public GameObject track4Locked;
	public GameObject track5Buy;
	public GameObject track5Enabled;
	public GameObject track5Question;
	public GameObject track5Locked;
	public GameObject track6Buy;
	public GameObject track6Enabled;
	public GameObject track6Question;
	public GameObject track6Locked;
	public GameObject track7Buy;
	public GameObject track7Enabled;
	public GameObject track7Question;
	public GameObject track7Locked;
	public GameObject track8Buy;
	public GameObject track8Enabled;
	public GameObject track8Question;
	public GameObject track8Locked;
	public GameObject track9Buy;
	public GameObject track9Enabled;
	public GameObject track9Question;
	public GameObject track9Locked;
	public GameObject track10Buy;
	public GameObject track10Enabled;
	public GameObject track10Question;
	public GameObject track10Locked;
	public GameObject track11Buy;
	public GameObject track11Enabled;
	public GameObject track11Question;
	public GameObject track11Locked;

	// Use this for initialization
	void Start () {
		if(GoogleAnalytics.instance){ //telling google that we are in car select menu
			GoogleAnalytics.instance.LogScreen("Car Select Menu");
		}
		
		// A first run has no saved value, so the shop starts with track 2 on sale; every branch
		// below depends on this default.
		if(PlayerPrefs.HasKey("tracks") == false){
			PlayerPrefs.SetInt("tracks", 2);
		}
		// Exactly one branch below matches the saved number N: it shows tracks 2 to N-1 as
		// unlocked, shows the Buy button for track N and hides its Locked object. Objects it does
		// not touch keep the active state the scene gave them, including every Question panel and
		// the later tracks' Locked objects. A saved number below 2 or above 12 matches no branch
		// and leaves the scene as built.
		if(PlayerPrefs.GetInt("tracks") == 2){
			track2Buy.SetActive(true);
			track2Enabled.SetActive(false);
		}
		// With 3 saved, track 2 shows as unlocked and track 3 becomes buyable.
		if(PlayerPrefs.GetInt("tracks") == 3){
			track2Buy.SetActive(false);
			track2Enabled.SetActive(true);
			track3Buy.SetActive(true);
			track3Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 4){
			track2Buy.SetActive(false);
			track2Enabled.SetActive(true);
			track3Buy.SetActive(false);
			track3Enabled.SetActive(true);
			track3Locked.SetActive(false);
			track4Buy.SetActive(true);
			track4Locked.SetActive(false);
			track4Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 5){
			track2Buy.SetActive(false);
			track2Enabled.SetActive(true);
			track3Buy.SetActive(false);
			track3Enabled.SetActive(true);
			track3Locked.SetActive(false);
			track4Buy.SetActive(false);
			track4Enabled.SetActive(true);
			track4Locked.SetActive(false);
			track5Buy.SetActive(true);
			track5Locked.SetActive(false);
			track5Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 6){
			track2Buy.SetActive(false);
			track2Enabled.SetActive(true);
			track3Buy.SetActive(false);
			track3Enabled.SetActive(true);
			track3Locked.SetActive(false);
			track4Buy.SetActive(false);
			track4Enabled.SetActive(true);
			track4Locked.SetActive(false);
			track5Buy.SetActive(false);
			track5Enabled.SetActive(true);
			track5Locked.SetActive(false);
			track6Buy.SetActive(true);
			track6Locked.SetActive(false);
			track6Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 7){
			track2Buy.SetActive(false);
			track2Enabled.SetActive(true);
			track3Buy.SetActive(false);
			track3Enabled.SetActive(true);
			track3Locked.SetActive(false);
			track4Buy.SetActive(false);
			track4Enabled.SetActive(true);
			track4Locked.SetActive(false);
			track5Buy.SetActive(false);
			track5Enabled.SetActive(true);
			track5Locked.SetActive(false);
			track6Buy.SetActive(false);
			track6Enabled.SetActive(true);
			track6Locked.SetActive(false);
			track7Buy.SetActive(true);
			track7Locked.SetActive(false);
			track7Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 8){
			track2Buy.SetActive(false);
			track2Enabled.SetActive(true);
			track3Buy.SetActive(false);
			track3Enabled.SetActive(true);
			track3Locked.SetActive(false);
			track4Buy.SetActive(false);
			track4Enabled.SetActive(true);
			track4Locked.SetActive(false);
			track5Buy.SetActive(false);
			track5Enabled.SetActive(true);
			track5Locked.SetActive(false);
			track6Buy.SetActive(false);
			track6Enabled.SetActive(true);
			track6Locked.SetActive(false);
			track7Buy.SetActive(false);
			track7Enabled.SetActive(true);
			track7Locked.SetActive(false);
			track8Buy.SetActive(true);
			track8Locked.SetActive(false);
			track8Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 9){
			track2Buy.SetActive(false);
			track2Enabled.SetActive(true);
			track3Buy.SetActive(false);
			track3Enabled.SetActive(true);
			track3Locked.SetActive(false);
			track4Buy.SetActive(false);
			track4Enabled.SetActive(true);
			track4Locked.SetActive(false);
			track5Buy.SetActive(false);
			track5Enabled.SetActive(true);
			track5Locked.SetActive(false);
			track6Buy.SetActive(false);
			track6Enabled.SetActive(true);
			track6Locked.SetActive(false);
			track7Buy.SetActive(false);
			track7Enabled.SetActive(true);
			track7Locked.SetActive(false);
			track8Buy.SetActive(false);
			track8Enabled.SetActive(true);
			track8Locked.SetActive(false);
			track9Buy.SetActive(true);
			track9Locked.SetActive(false);
			track9Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 10){
			track2Buy.SetActive(false);
			track2Enabled.SetActive(true);
			track3Buy.SetActive(false);
			track3Enabled.SetActive(true);
			track3Locked.SetActive(false);
			track4Buy.SetActive(false);
			track4Enabled.SetActive(true);
			track4Locked.SetActive(false);
			track5Buy.SetActive(false);
			track5Enabled.SetActive(true);
			track5Locked.SetActive(false);
			track6Buy.SetActive(false);
			track6Enabled.SetActive(true);
			track6Locked.SetActive(false);
			track7Buy.SetActive(false);
			track7Enabled.SetActive(true);
			track7Locked.SetActive(false);
			track8Buy.SetActive(false);
			track8Enabled.SetActive(true);
			track8Locked.SetActive(false);
			track9Buy.SetActive(false);
			track9Enabled.SetActive(true);
			track9Locked.SetActive(false);
			track10Buy.SetActive(true);
			track10Locked.SetActive(false);
			track10Locked.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 11){
			track2Buy.SetActive(false);
			track2Enabled.SetActive(true);
			track3Buy.SetActive(false);
			track3Enabled.SetActive(true);
			track3Locked.SetActive(false);
			track4Buy.SetActive(false);
			track4Enabled.SetActive(true);
			track4Locked.SetActive(false);
			track5Buy.SetActive(false);
			track5Enabled.SetActive(true);
			track5Locked.SetActive(false);
			track6Buy.SetActive(false);
			track6Enabled.SetActive(true);
			track6Locked.SetActive(false);
			track7Buy.SetActive(false);
			track7Enabled.SetActive(true);
			track7Locked.SetActive(false);
			track8Buy.SetActive(false);
			track8Enabled.SetActive(true);
			track8Locked.SetActive(false);
			track9Buy.SetActive(false);
			track9Enabled.SetActive(true);
			track9Locked.SetActive(false);
			track10Buy.SetActive(false);
			track10Enabled.SetActive(true);
			track10Locked.SetActive(false);
			track11Buy.SetActive(true);
			track11Locked.SetActive(false);
			track11Locked.SetActive(false);
		}
		// There are no track 12 objects, so this branch only sets unlocked states and makes
		// nothing buyable.
		if(PlayerPrefs.GetInt("tracks") == 12){ //all is bought
			track2Buy.SetActive(false);
			track2Enabled.SetActive(true);
			track3Buy.SetActive(false);
			track3Enabled.SetActive(true);
			track3Locked.SetActive(false);
			track4Buy.SetActive(false);
			track4Enabled.SetActive(true);
			track4Locked.SetActive(false);
			track5Buy.SetActive(false);
			track5Enabled.SetActive(true);
			track5Locked.SetActive(false);
			track6Buy.SetActive(false);
			track6Enabled.SetActive(true);
			track6Locked.SetActive(false);
			track7Buy.SetActive(false);
			track7Enabled.SetActive(true);
			track7Locked.SetActive(false);
			track8Buy.SetActive(false);
			track8Enabled.SetActive(true);
			track8Locked.SetActive(false);
			track9Buy.SetActive(false);
			track9Enabled.SetActive(true);
			track9Locked.SetActive(false);
			track10Buy.SetActive(false);
			track10Enabled.SetActive(true);
			track10Locked.SetActive(false);
			track11Buy.SetActive(false);
			track11Enabled.SetActive(true);
			track11Locked.SetActive(false);
		}

	}
	
	/// <summary>
	/// Buys the track on sale if the balance covers its price: 100 coins for tracks 2 to 5, 200 for
	/// 6, 300 for 7 and 500 for 8 to 11. It saves the lower balance, refreshes the label, switches
	/// the bought track to its unlocked state, makes the next one buyable and stores the next
	/// number. With too few coins nothing changes; the sound is played by Question, not here.
	/// </summary>
	public void Buy(){
		// bought becomes 1 after the first purchase. Each block writes a new "tracks" value that the
		// next block would match, so without this guard one call would buy several tracks in a
		// row: 400 coins with track 2 on sale would buy tracks 2 to 5 and leave 0.
		int bought = 0;
			// This 100-coin band covers only tracks 2 to 5; for a higher saved number it is
			// entered, but none of its inner branches matches.
			if(PlayerPrefs.GetInt("coins") >= 100){
				if(PlayerPrefs.GetInt("tracks") == 2 && bought == 0){
					PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 100);
					// The label is built from the newly saved balance, so 300 coins before buying
					// track 3 shows "$: 200".
					this.coinsText.text = "$: "+PlayerPrefs.GetInt("coins");
					track2Buy.SetActive(false);
					track2Question.SetActive(false);
					track2Enabled.SetActive(true);
					track3Buy.SetActive(true);
					PlayerPrefs.SetInt("tracks", 3);
					track3Locked.SetActive(false);
					bought = 1;
				}
				if(PlayerPrefs.GetInt("tracks") == 3 && bought == 0){
					PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 100);
					this.coinsText.text = "$: "+PlayerPrefs.GetInt("coins");
					track3Buy.SetActive(false);
					track3Question.SetActive(false);
					track3Enabled.SetActive(true);
					track4Buy.SetActive(true);
					PlayerPrefs.SetInt("tracks", 4);
					track4Locked.SetActive(false);
					bought = 1;
				}
				if(PlayerPrefs.GetInt("tracks") == 4 && bought == 0){
					PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 100);
					this.coinsText.text = "$: "+PlayerPrefs.GetInt("coins");
					track4Buy.SetActive(false);
					track4Question.SetActive(false);
					track4Enabled.SetActive(true);
					track5Buy.SetActive(true);
					PlayerPrefs.SetInt("tracks", 5);
					track5Locked.SetActive(false);
					bought = 1;
				}
				if(PlayerPrefs.GetInt("tracks") == 5 && bought == 0){
					PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 100);
					this.coinsText.text = "$: "+PlayerPrefs.GetInt("coins");
					track5Buy.SetActive(false);
					track5Question.SetActive(false);
					track5Enabled.SetActive(true);
					track6Buy.SetActive(true);
					PlayerPrefs.SetInt("tracks", 6);
					track6Locked.SetActive(false);
					bought = 1;
				}
			}
			// With 250 coins and track 6 on sale, the 100 band matches no branch, this check
			// passes, and the result is 50 coins with track 7 on sale; the 300 check below then
			// fails anyway.
			if(PlayerPrefs.GetInt("coins") >= 200 && PlayerPrefs.GetInt("tracks") == 6 && bought == 0){
				PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 200); 
				this.coinsText.text = "$: "+PlayerPrefs.GetInt("coins");
				track6Buy.SetActive(false);
				track6Question.SetActive(false);
				track6Enabled.SetActive(true);
				track7Buy.SetActive(true);
				PlayerPrefs.SetInt("tracks", 7);
				track7Locked.SetActive(false);
				bought = 1;
			}
			if(PlayerPrefs.GetInt("coins") >= 300 && PlayerPrefs.GetInt("tracks") == 7 && bought == 0){
				PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 300); 
				this.coinsText.text = "$: "+PlayerPrefs.GetInt("coins");
				track7Buy.SetActive(false);
				track7Question.SetActive(false);
				track7Enabled.SetActive(true);
				track8Buy.SetActive(true);
				PlayerPrefs.SetInt("tracks", 8);
				track8Locked.SetActive(false);
				bought = 1;
			}
			if(PlayerPrefs.GetInt("coins") >= 500 && PlayerPrefs.GetInt("tracks") == 8 && bought == 0){
				PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 500); 
				this.coinsText.text = "$: "+PlayerPrefs.GetInt("coins");
				track8Buy.SetActive(false);
				track8Question.SetActive(false);
				track8Enabled.SetActive(true);
				track9Buy.SetActive(true);
				PlayerPrefs.SetInt("tracks", 9);
				track9Locked.SetActive(false);
				bought = 1;
			}
			if(PlayerPrefs.GetInt("coins") >= 500 && PlayerPrefs.GetInt("tracks") == 9 && bought == 0){
				PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 500); 
				this.coinsText.text = "$: "+PlayerPrefs.GetInt("coins");
				track9Buy.SetActive(false);
				track9Question.SetActive(false);
				track9Enabled.SetActive(true);
				track10Buy.SetActive(true);
				PlayerPrefs.SetInt("tracks", 10);
				track10Locked.SetActive(false);
				bought = 1;
			}
			if(PlayerPrefs.GetInt("coins") >= 500 && PlayerPrefs.GetInt("tracks") == 10 && bought == 0){
				PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 500); 
				this.coinsText.text = "$: "+PlayerPrefs.GetInt("coins");
				track10Buy.SetActive(false);
				track10Question.SetActive(false);
				track10Enabled.SetActive(true);
				track11Buy.SetActive(true);
				PlayerPrefs.SetInt("tracks", 11);
				track11Locked.SetActive(false);
				bought = 1;
			}
			// Buying track 11 makes no new Buy button visible and stores 12, the all-bought value
			// for which Start and No show nothing buyable.
			if(PlayerPrefs.GetInt("coins") >= 500 && PlayerPrefs.GetInt("tracks") == 11 && bought == 0){
				PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 500); 
				this.coinsText.text = "$: "+PlayerPrefs.GetInt("coins");
				track11Buy.SetActive(false);
				track11Question.SetActive(false);
				track11Enabled.SetActive(true);
				PlayerPrefs.SetInt("tracks", 12);
				bought = 1;
			}
	}

	public void Question(){ //this determines which track to show questions for
		// The price bands here must match the ones in Buy, or the confirm panel and the purchase
		// will disagree. Each band shows the panel only when the saved number falls inside it. Its
		// else branch plays the sound only for numbers in that same band, and the bands don't
		// overlap, so one call plays the sound at most once. With 150 coins and track 7 on sale,
		// the first band matches no track, 150 is below 300 and 7 is saved, so only the sound
		// plays.
		if(PlayerPrefs.GetInt("coins") >= 100){
			if(PlayerPrefs.GetInt("tracks") == 2){
				track2Buy.SetActive(false);
				// The panel is shown in place of the Buy button; Buy then leaves both hidden and
				// shows Enabled, while No brings the Buy button back.
				track2Question.SetActive(true);
			}
			if(PlayerPrefs.GetInt("tracks") == 3){
				track3Buy.SetActive(false);
				track3Question.SetActive(true);
			}
			if(PlayerPrefs.GetInt("tracks") == 4){
				track4Buy.SetActive(false);
				track4Question.SetActive(true);
			}
			if(PlayerPrefs.GetInt("tracks") == 5){
				track5Buy.SetActive(false);
				track5Question.SetActive(true);
			}
		}else if(PlayerPrefs.GetInt("tracks") <= 5){
			noMoney.Play();
		}
		if(PlayerPrefs.GetInt("coins") >= 200){
			if(PlayerPrefs.GetInt("tracks") == 6){
				track6Buy.SetActive(false);
				track6Question.SetActive(true);
			}
		}else if(PlayerPrefs.GetInt("tracks") == 6){
			noMoney.Play();
		}
		if(PlayerPrefs.GetInt("coins") >= 300){
			if(PlayerPrefs.GetInt("tracks") == 7){
				track7Buy.SetActive(false);
				track7Question.SetActive(true);
			}
		}else if(PlayerPrefs.GetInt("tracks") == 7){
			noMoney.Play();
		}
		if(PlayerPrefs.GetInt("coins") >= 500){
			if(PlayerPrefs.GetInt("tracks") == 8){
				track8Buy.SetActive(false);
				track8Question.SetActive(true);
			}
			if(PlayerPrefs.GetInt("tracks") == 9){
				track9Buy.SetActive(false);
				track9Question.SetActive(true);
			}
			if(PlayerPrefs.GetInt("tracks") == 10){
				track10Buy.SetActive(false);
				track10Question.SetActive(true);
			}
			if(PlayerPrefs.GetInt("tracks") == 11){
				track11Buy.SetActive(false);
				track11Question.SetActive(true);
			}
			if(PlayerPrefs.GetInt("tracks") == 12){
				//do nothing
			}
		}else if(PlayerPrefs.GetInt("tracks") >= 8){
			noMoney.Play();
		}
	}
	
	public void No(){ //they pressed no on the question
		// Undoes Question for the track on sale by showing its Buy button again and hiding the
		// panel. Coins and the saved number stay unchanged, and with 12 saved no branch matches.
		if(PlayerPrefs.GetInt("tracks") == 2){
			track2Buy.SetActive(true);
			track2Question.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 3){
			track3Buy.SetActive(true);
			track3Question.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 4){
			track4Buy.SetActive(true);
			track4Question.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 5){
			track5Buy.SetActive(true);
			track5Question.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 6){
			track6Buy.SetActive(true);
			track6Question.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 7){
			track7Buy.SetActive(true);
			track7Question.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 8){
			track8Buy.SetActive(true);
			track8Question.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 9){
			track9Buy.SetActive(true);
			track9Question.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 10){
			track10Buy.SetActive(true);
			track10Question.SetActive(false);
		}
		if(PlayerPrefs.GetInt("tracks") == 11){
			track11Buy.SetActive(true);
			track11Question.SetActive(false);
		}

	}
}
