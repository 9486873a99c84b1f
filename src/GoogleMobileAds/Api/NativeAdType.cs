namespace GoogleMobileAds.Api
{
    /// <summary> Represents native ad type. </summary>
    public enum NativeAdType {
        ///<summary>Defines a native ad type that has a customizable template.</summary>
        CustomTemplate
    }
}
