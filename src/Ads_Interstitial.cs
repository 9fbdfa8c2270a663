/*
 * Builds one interstitial ad in Start and requests its content. Show displays the ad only once it
 * has finished loading, and Restart destroys the ad object.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class Ads_Interstitial : MonoBehaviour
{
	private InterstitialAd interstitial;
	// Use this for initialization
	void Start () {
		RequestInterstitial ();
		// RequestInterstitial has to run first, so that interstitial is not null when it is
		// checked here.
		if (!interstitial.IsLoaded()){
			this.LoadAd();}
	}


	public void Show()
	{
		if(interstitial.IsLoaded ()){
			interstitial.Show();
		}
	}

	public void Restart()
	{
		interstitial.Destroy ();
	}

	private void RequestInterstitial()
	{
		string id = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		this.interstitial = new InterstitialAd (id);
	}

	private void LoadAd()
	{
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}
}
