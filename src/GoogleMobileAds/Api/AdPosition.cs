namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of the BannerView.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions the AdView at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions the AdView at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Positions the AdView at the top-left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions the AdView at the top-right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions the AdView at the bottom-left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions the AdView at the bottom-right corner of the screen.
        /// </summary>
        BottomRight,
    }
}
