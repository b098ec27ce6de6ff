using System;

namespace GoogleMobileAds.Common
{
    // Interface between AdLoader class and the underlying ad loader object.
	public interface IAdLoaderClient
	{
		/// <summary>
		/// Raised when a request started by LoadAd fails. A successful load comes through
		/// OnCustomNativeTemplateAdLoaded instead.
		/// </summary>
		event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;


        // Initiates a custom native template ad request.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
	}
}
