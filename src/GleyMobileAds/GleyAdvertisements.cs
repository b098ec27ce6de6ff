using UnityEngine;

/// <summary>
/// Enum used to set banner position
/// </summary>
public enum BannerPosition
{
    TOP,
    BOTTOM
}
/// <summary>
/// Enum used to set banner type
/// </summary>
public enum BannerType
{
    Banner,
    SmartBanner
}

/// <summary>
/// None comes first, so it is the default value of this enum.
/// </summary>
public enum SupportedAdTypes
{
    None,
    Banner,
    Interstitial,
    Rewarded
}

/// <summary>
/// Unset is kept apart from Deny, so an unanswered consent is not read as a refusal.
/// </summary>
public enum GDPRConsent
{
    Unset,
    Accept,
    Deny
}

namespace GleyMobileAds
{
    /// <summary>
    /// Two ways of choosing between advertisers.
    /// </summary>
    public enum MediationTypes
    {
        Order,
        Weight
    }

    [System.Serializable]
    public enum SupportedAdvertisers
    {
        Admob,
        Vungle,
        AdColony,
        Chartboost,
        Unity,
        Heyzap
    }

    public enum SupportedMediation
    {
        OrderMediation,
        PercentMediation
    }

    public enum SupportedPlatforms
    {
        Android,
        iOS,
        Windows
    }
}
