/*
 * Native ad kinds; CustomTemplate is the only value, so it is the default.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
