using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Image assets come back as raw bytes. The caller builds any texture from them.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        // Performs a click for the specified asset.
        void PerformClick(string assetName);

        // Audits the native ad for an impression.
        void RecordImpression();
    }
}
