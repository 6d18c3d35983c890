namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in-app purchase processed by the application.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the outcome of the purchase.
        /// </summary>
        /// <param name="resolution">The resolution of the purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
