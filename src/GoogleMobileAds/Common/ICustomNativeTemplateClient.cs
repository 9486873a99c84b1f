using UnityEngine;
using System.Collections.Generic;
using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    // The Google Native Ad interface. Native ads are ads that are rendered by the app using assets
    // native to the platform. For more information, see the Native Ads Guide.
    //
    // https://developers.google.com/mobile-ads-sdk/docs/admob/native
    //
    // Not all native platforms implement all of these native ad formats, refer to the platform
    // specific ad to see which are supported. Initialize with the ID of the
    // format you wish to use.

    // A Google custom native template ad interface.
    //
    // Custom native ads have a template identifier of which many can be defined in the Google Ad
    // console. Inherits all the same functions from NativeAd.
    //
    // Native ads are ads that are rendered by the app using assets native to the platform.
    //
    // The available set of assets were configured when the ad was created in the Google Ad console.
    // These assets can be retrieved by calling: GetTexture2D, GetShowImageAsDefault,
    // SetShowImageAsDefault, GetText, PerformClick, RecordImpression.
    //
    // For more information, see the Native Ads Guide.
    //
    // https://developers.google.com/mobile-ads-sdk/docs/admob/native
    public interface ICustomNativeTemplateClient
    {
        // Returns the ID of the CustomNativeTemplateAd's template, configured in the Google Ad
        // console.
        string GetTemplateId();

        // Returns an image asset.
        byte[] GetImageByteArray(string key);

        // Returns an array of available asset names.
        List<string> GetAvailableAssetNames();

        // Returns a string representation of the asset for the given key.
        string GetText(string key);

        // Indicates that the specified asset div is clicked.
        void PerformClick(string assetName);

        // Records that the ad was shown to the user.
        void RecordImpression();
    }
}
