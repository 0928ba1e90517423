/*
 * Flags-marked enumeration of native ad kinds; its sole member is CustomTemplate.
 */
using System;

namespace GoogleMobileAds.Api
{
    [Flags]
    public enum NativeAdType
    {
        CustomTemplate
    }
}
