namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender for targeting ads.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown comes first, so it is the default value (0).
        /// </summary>
        Unknown,
        Male,
        Female
    }

}  // namespace GoogleMobileAds.Api
