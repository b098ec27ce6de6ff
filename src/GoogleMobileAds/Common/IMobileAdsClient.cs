namespace GoogleMobileAds.Common
{
     // Interface between MobileAds class and the underlying SDK. 
    public interface IMobileAdsClient
    {
        // initializes this for the specified app id.
        void Initialize(string appId);

        // Sets the application's volume.
        void SetApplicationVolume(float volume);

        // Sets the application's audio state to muted.
        void SetApplicationMuted(bool muted);

        // Sets the iOS app's pause on background enabled setting.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
