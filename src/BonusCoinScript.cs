/*
 * Awards a random coin bonus when the bonus coin is touched. It spawns an explosion at the object
 * tagged "BonusCoin", hides the button and adds 0 to 20 coins to the saved total. It then shows a
 * message chosen by the amount and destroys the coin object.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusCoinScript : MonoBehaviour
{
	public GameObject coinExplosion;
	public GameObject bonusButton;
	public GameObject bonusTextBackground;
	public Text bonusText;
	private GameObject bonusDelete;
	private int coin;

	public void Touched()
	{
		bonusDelete = GameObject.FindWithTag ("BonusCoin");
		Instantiate (coinExplosion, bonusDelete.transform.position, bonusDelete.transform.rotation);
		bonusButton.SetActive (false);
		// The int overload of Random.Range excludes its upper bound, so coin ranges from 0 to 20
		// inclusive.
		coin = Random.Range (0, 21);
		// GetInt returns 0 when "coins" has never been saved, so the first award counts up from
		// zero. The "bonuscoins" key keeps only the latest amount.
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + coin);
		PlayerPrefs.SetInt ("bonuscoins", coin);
		bonusTextBackground.SetActive (true);
		// The checks run in order, and the last one that matches sets the text. For coin 7, the
		// else branch first writes "$: 7 Bonus Coin", and the coin == 7 check then replaces it
		// with "$: 7 Zero Zero Seven".
		if (coin == 0)
		{
			bonusText.text = "$: " + coin + " HA HA HA. Better luck next time";
		}
		else 
		{
			bonusText.text = "$: " + coin + " Bonus Coin";
		}

		if (coin == 1)
		{
			bonusText.text = "$: " + coin + " PFF... Only ONE";
		}
		
		if (coin == 2)
		{
			bonusText.text = "$: " + coin + " Just Two";
		}
		
		if (coin == 3)
		{
			bonusText.text = "$: " + coin + " Hue Hue Hue";
		}
		
		if (coin == 4)
		{
			bonusText.text = "$: " + coin + " Yo Yo Yo";
		}
		
		if (coin == 5)
		{
			bonusText.text = "$: " + coin + " Okay...";
		}
		
		if (coin == 6)
		{
			bonusText.text = "$: " + coin + " SiXXX";
		}

		if (coin == 7)
		{
			bonusText.text = "$: " + coin + " Zero Zero Seven";
		}
		
		if (coin == 8)
		{
			bonusText.text = "$: " + coin + " Hmmm...";
		}
		
		if (coin == 9)
		{
			bonusText.text = "$: " + coin + " Thats a Pie";
		}
		
		if (coin == 10)
		{
			bonusText.text = "$: " + coin + " Yes !";
		}
		
		if (coin == 11)
		{
			bonusText.text = "$: " + coin + " Rock and Roll !";
		}
		
		if (coin == 12)
		{
			bonusText.text = "$: " + coin + " Bla Bla Bla...";
		}
		
		if (coin == 13)
		{
			bonusText.text = "$: " + coin + " Is This Bad Luck ?";
		}
		
		if (coin == 14)
		{
			bonusText.text = "$: " + coin + " HA , GAAAAAAI";
		}
		
		if (coin == 15)
		{
			bonusText.text = "$: " + coin + " Yeeeaaa";
		}
		
		if (coin == 16)
		{
			bonusText.text = "$: " + coin + " *Splash*";
		}
		
		if (coin == 17)
		{
			bonusText.text = "$: " + coin + " I Like This !";
		}
		
		if (coin == 18)
		{
			bonusText.text = "$: " + coin + " OMG";
		}
		
		if (coin == 19)
		{
			bonusText.text = "$: " + coin + " Lucky";
		}
		
		if (coin == 20)
		{
			bonusText.text = "$: " + coin + " MAXIMUM BONUS !";
		}

		Destroy (bonusDelete);
	}
}
