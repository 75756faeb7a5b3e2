// Stand-in for the MoPub ad plug-in (MoPubAds, MoPubAdPosition, MoPubAndroid): each call is logged
// and counted in `calls`; no ad is shown.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
    public static string _bannerAdUnitId = "banner";
    public static string _interstitialOnSelectionId = "interstitialOnSelection";
    public static string _interstitialOnGpEndId = "interstitialOnGameEnd";
    public static string _locSelectionScene = "SelectionScene";
    public static string _locGameOver = "GameOver";

    public static readonly List<string> calls = new List<string>();

    public static void Record(string call)
    {
        Debug.Log("[MoPub] " + call);
        calls.Add(call);
    }

    /// <summary>
    /// Records the call only; the real plug-in fetches and shows ads.
    /// </summary>
    public static void initBanner(string adUnitId, MoPubAdPosition position) { Record("initBanner " + adUnitId + " " + position); }
    public static void loadAd(string adUnitId, string location) { Record("loadAd " + adUnitId + " " + location); }
    public static void showAd(string adUnitId, string location) { Record("showAd " + adUnitId + " " + location); }
    public static void hideBanner(bool hide) { Record("hideBanner " + hide); }
}

public static class MoPubAndroid
{
    public static void initializeRewardedVideo() { MoPubAds.Record("initializeRewardedVideo"); }
}
