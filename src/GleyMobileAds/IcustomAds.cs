using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GleyMobileAds
{
    /// <summary>
    /// Interface for all supported SDKs
    /// </summary>
    public interface ICustomAds
    {
        /// <summary>
        /// Initialize the SDK
        /// </summary>
        /// <param name="consent">The Gdpr consent</param>
        /// <param name="platformSettings">All the platform specific settings</param>
        void InitializeAds(GDPRConsent consent, List<PlatformSettings> platformSettings);

        /// <summary>
        /// Check if a rewarded video is available
        /// </summary>
        /// <returns>true/false</returns>
        bool IsRewardVideoAvailable();

        /// <summary>
        /// Show rewarded video if any is available
        /// </summary>
        /// <param name="CompleteMethod">The user reward callback</param>
        void ShowRewardVideo(UnityAction<bool> CompleteMethod);

        /// <summary>
        /// Check if an interstitial Ad is available
        /// </summary>
        /// <returns>true/false</returns>
        bool IsInterstitialAvailable();

        /// <summary>
        /// Show Interstitial
        /// </summary>
        void ShowInterstitial(UnityAction InterstitialClosed);

        /// <summary>
        /// Check if a banner is available
        /// </summary>
        /// <returns>true/false</returns>
        bool IsBannerAvailable();

        /// <summary>
        /// Show a banner
        /// </summary>
        /// <param name="position">banner poisiton</param>
        /// <param name="bannerType">banner type (banner or smartbanner)</param>
        void ShowBanner(BannerPosition position, BannerType bannerType = BannerType.SmartBanner);

        /// <summary>
        /// Hides a previously displayed banner Ad
        /// </summary>
        void HideBanner();

        /// <summary>
        /// Ask for ads in advance
        /// </summary>
        void RequestAdReload();
    }
}
