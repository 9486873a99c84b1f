namespace GoogleMobileAds.Api
{
    /// <summary> Represents user's gender. </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first member, so it is the default value.
        /// </summary>
        Unknown, Male, Female
    }
}
