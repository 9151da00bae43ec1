namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents BannerView position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions the ad at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Positions the ad at the left of the top of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Positions the ad at the right of the top of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Positions the ad at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Positions the ad at the left of the bottom of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Positions the ad at the right of the bottom of the screen.
        /// </summary>
        BottomRight = 5
    };
}  // namespace GoogleMobileAds.Api
