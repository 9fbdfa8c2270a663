/*
 * Internal contract that a platform banner client implements. The other methods act on the view
 * made by CreateBannerView, which takes an ad unit id, size and AdPosition, so it has to be called
 * first. LoadAd, Show and Hide come next, and DestroyBannerView comes last. Load results and
 * overlay activity are reported only through the five events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Every method returns void, so handlers for OnAdLoaded and OnAdFailedToLoad need to be
    /// attached before LoadAd for the caller to learn the outcome.
    /// </summary>
    internal interface IBannerClient
    {
        // Ad event fired when the IBannerView has received an ad successfully.
        event EventHandler<EventArgs> OnAdLoaded;

        // Ad event fired when the IBannerView has failed to receive an ad with an
        // error containing the ErrorCode.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Ad event fired when the IBannerView is opening an overlay that
        // covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Ad event fired when the IBannerView has closed an overlay that had
        // covered the screen.
        event EventHandler<EventArgs> OnAdClosed;

        // Ad event fired when the IBannerView is in the process of leaving the 
        // application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a BannerView with the speficied AdSize and position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad using an AdRequest.
        void LoadAd(AdRequest request);

        // Shows an IBannerView on the screen.
        void ShowBannerView();

        // Hides an IBannerView from the screen.
        void HideBannerView();

        // Destroys an IBannerView.
        void DestroyBannerView();
    }
}
