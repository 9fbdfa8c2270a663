/*
 * Loads a smart banner ad at the bottom of the screen when ShowBannerBottom is called. The banner
 * is hidden again when Destroy is called or this component is disabled.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class Ads_Banner_Bottom : MonoBehaviour
{
	private BannerView bannerViewBottom;
	
	public void ShowBannerBottom()
	{
		RequestBanner ();
	}

	private void RequestBanner()
	{
		string id = "YOUR_BANNER_AD_UNIT_ID";

		// Each request replaces this field, so Destroy and OnDisable hide only the latest banner.
		this.bannerViewBottom = new BannerView (id, AdSize.SmartBanner, AdPosition.Bottom);

		AdRequest request = new AdRequest.Builder ().Build ();
		this.bannerViewBottom.LoadAd (request);
	}

	public void Destroy()
	{
		if (bannerViewBottom != null) {
			bannerViewBottom.Hide ();
		}

	}

	void OnDisable()
	{
		if (bannerViewBottom != null) {
			bannerViewBottom.Hide ();
		}
	}
}
