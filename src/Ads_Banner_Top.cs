/*
 * Loads a smart banner ad at the top of the screen when ShowBannerTop is called. The banner is
 * hidden again when Destroy is called or this component is disabled.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class Ads_Banner_Top : MonoBehaviour
{
	private BannerView bannerViewTop;
	
	public void ShowBannerTop()
	{
		RequestBanner ();
	}

	private void RequestBanner()
	{
		string id = "YOUR_BANNER_AD_UNIT_ID";

		// Each request replaces this field, so Destroy and OnDisable hide only the latest banner.
		this.bannerViewTop = new BannerView (id, AdSize.SmartBanner, AdPosition.Top);

		AdRequest request = new AdRequest.Builder ().Build ();
		this.bannerViewTop.LoadAd (request);
	}

	public void Destroy()
	{
		if (bannerViewTop != null) {
			bannerViewTop.Hide ();
		}

	}

	void OnDisable()
	{
		if (bannerViewTop != null) {
			bannerViewTop.Hide ();
		}
	}
}
