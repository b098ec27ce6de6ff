using UnityEngine;

/// <summary>
/// The unicorn's money. Every caller makes a new instance, so the amounts live in PlayerPrefs; setting
/// an earning adds the value to what is stored.
/// </summary>
public class UnicornEarnings
{
    public int TotalEarning
    {
        get { return PlayerPrefs.GetInt("TotalEarning"); }
        set { PlayerPrefs.SetInt("TotalEarning", TotalEarning + value); }
    }

    public int YoutubeEarning
    {
        get { return PlayerPrefs.GetInt("YoutubeEarning"); }
        set { PlayerPrefs.SetInt("YoutubeEarning", YoutubeEarning + value); }
    }

    public int CombinedEarning
    {
        get { return TotalEarning + YoutubeEarning; }
    }

    public void resetYoutuebEaring()
    {
        PlayerPrefs.SetInt("YoutubeEarning", 0);
    }

    /// <summary>
    /// A purchase spends the whole total.
    /// </summary>
    public void SubtractEaring()
    {
        PlayerPrefs.SetInt("TotalEarning", 0);
    }
}
