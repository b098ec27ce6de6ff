// Plain stand-in for the ad services (Unity Ads and AdMob) and for the ad SDK types that the game's own
// SDK files name. No ad is ever ready, and asking for one says so in the log.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => false;
        public static void Show() => Debug.Log("Ads: no Unity ad to show");
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => Debug.Log("Ads: no interstitial to load");
        public bool IsLoaded() => false;
        public void Show() => Debug.Log("Ads: no interstitial to show");
    }
}

namespace GleyMobileAds
{
    public class PlatformSettings { }
}
