/*
 * Returns from gameplay to the main menu. Start loads a bottom banner and clears the loading text.
 * The Escape key plays a touch sound, hides the banner and calls BackToMenu. BackToMenu destroys
 * the banner, the menu music, the control settings and the road and grass objects, then loads the
 * "MainMenu" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackToMenuScript : MonoBehaviour
{
	public Text loadingText;
	private GameObject removeMusic;

	private GoogleMobileAds.Api.BannerView bannerView;

	public AudioSource touchSound;

	void Start()
	{
		RequestBanner ();

		loadingText.text = string.Empty;
		// The music object is cached in Start, so BackToMenu can destroy it without another
		// lookup.
		removeMusic = GameObject.FindWithTag ("MenuMusic");
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			touchSound.Play ();
			bannerView.Hide ();
			BackToMenu ();
		}
	}

	private void RequestBanner()
	{
		string id = "YOUR_BANNER_AD_UNIT_ID";

		this.bannerView = new GoogleMobileAds.Api.BannerView (id, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);

		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder ().Build ();
		this.bannerView.LoadAd (request);
	}

	public void BackToMenu()
	{
		loadingText.text = "Loading...";
		bannerView.Destroy ();
		Destroy (GameObject.Find ("ControllSettings"));
		Destroy (removeMusic);
		Destroy (GameObject.FindWithTag ("Road"));
		Destroy (GameObject.FindWithTag ("GrassLeft"));
		Destroy (GameObject.FindWithTag ("GrassRight"));
		Application.LoadLevel ("MainMenu");
	}

	public void Play()
	{
		bannerView.Destroy ();
	}
}
