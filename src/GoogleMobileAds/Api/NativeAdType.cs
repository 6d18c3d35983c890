using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Identifies native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        ///  The native ad type for custom native templates. These templates must be pre-configured
        ///  and uploaded to AdMob before use.
        /// </summary>
        CustomTemplate,
    }
}
