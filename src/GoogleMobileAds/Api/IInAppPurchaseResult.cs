namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a purchase to be processed.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Called upon finishing the processing of the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
