/*
 * Declares a single native ad kind, CustomTemplate, valued zero.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
