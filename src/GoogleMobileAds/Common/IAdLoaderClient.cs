using System;

using GoogleMobileAds.Api;

using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// An ad loader client interface to be implemented by all platforms.
    public interface IAdLoaderClient
    {
        // Sent when an ad request encounters an error.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Sent when a custom native ad has loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Requests an ad using the specified request.
        void LoadAd(AdRequest request);
    }
}
