// Stand-in for the MoPub ads plug-in: no ad network here, so it prints one line for what a player
// would see: a banner appearing or going, an interstitial. It never sets the remove-ads preference.
using System;

public enum MoPubAdPosition { BOTTOM_CENTER }

public static class MoPubAds
{
    public const string _bannerAdUnitId = "banner";
    public const string _interstitialOnStartId = "interstitial-on-start";
    public const string _interstitialOnGpEndId = "interstitial-on-game-end";
    public const string _RemoveAdPrefs = "RemoveAds";
    static MoPubAdPosition bannerPosition;
    static bool bannerShown;

    /// <summary>Makes a new banner, hidden until showBanner.</summary>
    public static void initBanner(string adUnitId, MoPubAdPosition position)
    {
        bannerPosition = position;
        bannerShown = false;
    }

    public static void loadAd(string adUnitId) { }

    public static void showBanner()
    {
        if (!bannerShown) Console.WriteLine("[ad] banner shown at " + bannerPosition);
        bannerShown = true;
    }

    public static void hideBanner()
    {
        if (bannerShown) Console.WriteLine("[ad] banner hidden");
        bannerShown = false;
    }

    public static void showAd(string adUnitId) => Console.WriteLine("[ad] interstitial " + adUnitId);
}
