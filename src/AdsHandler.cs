using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ads the scenes ask for. The handler is found or created once, like the other managers.
/// </summary>
public class AdsHandler : MonoBehaviour
{
    private static AdsHandler _instance;
    private InterstitialAd interstitial;

    public string interstitialId;

    public static AdsHandler Instance
    {
        get { return MonoBehaviourUtility.GetManager<AdsHandler>(ref _instance); }
    }

    void Awake()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest());
    }

    public void ShowUnityAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            Debug.Log("Unity ad is not ready");
        }
    }

    /// <summary>
    /// With no interstitial loaded, another is asked for so the next call may have one.
    /// </summary>
    public void ShowIntestitialAdmob()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            Debug.Log("Admob interstitial is not loaded");
            interstitial.LoadAd(new AdRequest());
        }
    }
}
