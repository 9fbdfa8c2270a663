// Stand-in for the mobile ads SDK (GoogleMobileAds.Api): a plain ad service with no network.
// An ad loads when asked, shows, hides and is destroyed, and says so on standard output.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		readonly string name;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			name = "Banner " + adUnitId + " at " + position;
		}

		public void LoadAd (AdRequest request)
		{
			Debug.Log (name + ": loaded and shown");
		}

		public void Hide ()
		{
			Debug.Log (name + ": hidden");
		}

		public void Destroy ()
		{
			Debug.Log (name + ": destroyed");
		}
	}

	public class InterstitialAd
	{
		readonly string name;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
			name = "Interstitial " + adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			Debug.Log (name + ": loaded");
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			Debug.Log (name + ": shown");
		}

		public void Destroy ()
		{
			loaded = false;
			Debug.Log (name + ": destroyed");
		}
	}
}
