namespace GoogleMobileAds.Api
{
    /// <summary> Represents banner ad position on the device screen. </summary>
    public enum AdPosition
    {
        /// <summary> Universal Ads ad position. </summary>
        Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center
    }
}
