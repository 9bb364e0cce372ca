namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents set of desired genders.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// User's gender is not known.
        /// </summary>
        Unknown,

        /// <summary>
        /// User is male.
        /// </summary>
        Male,

        /// <summary>
        /// User is female.
        /// </summary>
        Female,
    }
}
