using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Custom template ads arrive only through OnCustomNativeTemplateAdLoaded. There is no generic
    /// loaded event.
    /// </summary>
    interface IAdLoaderClient
    {
        // Called when an ad request fails to load.
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when a native custom ad is received.
        event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads a new native ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
    }
}
