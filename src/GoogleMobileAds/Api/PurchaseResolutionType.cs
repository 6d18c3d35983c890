namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the result of an in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The purchase failed.
        /// </summary>
        Failure,

        /// <summary>
        /// The purchase was successfull.
        /// </summary>
        Success,

        /// <summary>
        /// The purchase was cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The purchase failed because the product being purchased is not part of the application.
        /// </summary>
        InvalidProduct,
    }
}
