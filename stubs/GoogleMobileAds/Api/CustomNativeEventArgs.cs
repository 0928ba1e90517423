// Plain stand-in for the ad plugin's CustomNativeEventArgs: no ad service is rebuilt here. Only the
// type is named (by IAdLoaderClient.OnCustomNativeTemplateAdLoaded); nothing reads a member of it.
using System;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
    }
}
