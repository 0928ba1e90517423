// Plain stand-in for the ad plugin's AdRequest: no ad service is rebuilt here. Only the type is
// named (by IAdLoaderClient.LoadAd); nothing calls a member of it.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
