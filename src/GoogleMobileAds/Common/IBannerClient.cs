using System;

namespace GoogleMobileAds.Common
{
    // This interface defines the native interface operations that Unity invokes on the Banner.
    // There are corresponding Java and Obj-C classes in each respective platform specific plugin.
    interface IBannerClient
    {

        #region BannerView callback events

        // Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when the ad is about to display an overlay.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the ad has returned from an overlay and has control again.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when the ad has detected a user action that will lead to the application
        // being backgrounded.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        #endregion

        /// <summary>
        /// Creates the view that LoadAd, ShowBannerView, HideBannerView and DestroyBannerView then
        /// act on. Size and position are fixed here. Nothing in this interface changes them later,
        /// so a new layout needs a destroy and a fresh create.
        /// </summary>
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);

        // Loads a new ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Displays an already loaded ad.
        void ShowBannerView();

        // Hides an already loaded ad.
        void HideBannerView();

        // Destroys an ad and releases it.
        void DestroyBannerView();
    }
}
