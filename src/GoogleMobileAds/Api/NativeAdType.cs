#region


#endregion

namespace GoogleMobileAds.Api
{
    // Defines the Native ad types.
    public enum NativeAdType
    {
        // The CustomTemplateAd type.
        CustomTemplate
    }
}
