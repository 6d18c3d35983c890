using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Custom native template client.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the CustomNativeTemplate Id.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets the custom native template image.
        /// </summary>
        /// <returns>The image.</returns>
        /// <param name="key">Key.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets all the ad's available assets.
        /// </summary>
        /// <returns>A list of available assets.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Get value of the asset associated with the given key.
        /// </summary>
        /// <returns>The value of the asset.</returns>
        /// <param name="key">Key.</param>
        string GetText(string key);

        /// <summary>
        /// Record that an asset was clicked.
        /// </summary>
        /// <param name="assetName">the name of the asset that was clicked.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Record an impression with the impression URL.
        /// </summary>
        void RecordImpression();
    }
}
