/*
 * Internal contract for reading one custom native template ad. Callers can list asset names, fetch
 * each asset by key as text or image bytes, and report impressions and clicks back by asset name.
 */
namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    internal interface ICustomNativeTemplateClient
    {
        // Gets the template id for this template.
        string GetTemplateId();

        // Gets an image asset as a byte array.
        byte[] GetImageByteArray(string key);

        // Gets a list of available template asset names.
        List<string> GetAvailableAssetNames();

        // Gets a string asset.
        string GetText(string key);

        // Performs the click for the provided asset.
        void PerformClick(string assetName);

        // Records the impression for this template.
        void RecordImpression();
    }
}
