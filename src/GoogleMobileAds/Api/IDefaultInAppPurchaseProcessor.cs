namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface to perform default in-app purchase processing.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Process in app purchases that are not handled by
        /// <see cref="ICustomInAppPurchaseProcessor"/>.
        /// </summary>
        /// <param name="result">An instance of <see cref="IInAppPurchaseResult"/>.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Gets a value indicating whether the given SKU is a valid purchase.
        /// </summary>
        /// <returns><c>true</c>, if the purchase is valid, <c>false</c> otherwise.</returns>
        /// <param name="sku">SKU.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the in-app purchase android public key. Do not modify the getter function.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }
    }
}
