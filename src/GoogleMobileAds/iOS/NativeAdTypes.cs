using GoogleMobileAds.Api;

namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// Native ad types.
    /// </summary>
    public struct NativeAdTypes
    {
        /// <summary>
        /// Each flag defaults to false, so kinds that are not set stay off.
        /// </summary>
        public bool CustomTemplateAd;
        public bool AppInstallAd;
        public bool ContentAd;
    }
}
