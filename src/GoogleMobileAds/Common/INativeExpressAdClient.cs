/*
 * Internal contract for a native express ad view, with the same shape as the banner client.
 * CreateNativeExpressAdView makes the view from an ad unit id, size and AdPosition, and LoadAd,
 * Show, Hide and Destroy then act on that view. Results arrive through events, not return values.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Because every method returns void, handlers for OnAdLoaded and OnAdFailedToLoad have to be
    /// attached before LoadAd, or a result may go unseen.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Ad event fired when the NativeExpressAdView has received an ad successfully.
        event EventHandler<EventArgs> OnAdLoaded;

        // Ad event fired when the NativeExpressAdView has failed to receive an ad with an
        // error containing the ErrorCode.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Ad event fired when the NativeExpressAdView is opening an overlay that
        // covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Ad event fired when the NativeExpressAdView has closed an overlay that had
        // covered the screen.
        event EventHandler<EventArgs> OnAdClosed;

        // Ad event fired when the NativeExpressAdView is in the process of leaving the
        // application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a NativeExpressAdView with the speficied AdSize and position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad using an AdRequest.
        void LoadAd(AdRequest request);

        // Shows an NativeExpressAdView on the screen.
        void ShowNativeExpressAdView();

        // Hides an NativeExpressAdView from the screen.
        void HideNativeExpressAdView();

        // Destroys an NativeExpressAdView.
        void DestroyNativeExpressAdView();
    }
}
