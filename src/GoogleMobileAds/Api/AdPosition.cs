namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Positions of an ad on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Explicit values fix each position's number regardless of member order.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }
}
