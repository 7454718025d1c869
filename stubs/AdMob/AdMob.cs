// Stands in for the Prime31 AdMob Android plug-in: no ad is shown; an interstitial is ready once requested and closes at once.
using System;
using UnityEngine;

public enum AdMobAndroidAd { phone_320x50 }
public enum AdMobAdPlacement { TopLeft }

public static class AdMobAndroid
{
    internal static bool interstitialReady, bannerCreated;

    // What the player would see of the ads: the banner up, and how many interstitials came.
    public static bool bannerShowing { get; internal set; }
    public static int interstitialsShown { get; internal set; }

    public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
    {
        bannerCreated = bannerShowing = true;
        Engine.Post(AdMobAndroidManager.BannerLoaded);
    }

    public static void hideBanner(bool shouldHide) { bannerShowing = bannerCreated && !shouldHide; }

    public static void requestInterstital(string adUnitId)
    {
        Engine.Post(() => { interstitialReady = true; AdMobAndroidManager.InterstitialLoaded(); });
    }

    public static bool isInterstitalReady() { return interstitialReady; }

    public static void displayInterstital()
    {
        interstitialReady = false;
        interstitialsShown++;
        Engine.Post(AdMobAndroidManager.InterstitialShown);
    }
}

public static class AdMobAndroidManager
{
    public static event Action receivedAdEvent, interstitialReceivedAdEvent, interstitialPresentingScreenEvent, interstitialDismissingScreenEvent;
    // Never raised: no ad fails and none leaves the game.
    public static event Action<string> failedToReceiveAdEvent { add { } remove { } }
    public static event Action<string> interstitialFailedToReceiveAdEvent { add { } remove { } }
    public static event Action interstitialLeavingApplicationEvent { add { } remove { } }

    // Engine.Clear starts a new program, which hooks these afresh.
    static AdMobAndroidManager()
    {
        Engine.Cleared += () =>
        {
            receivedAdEvent = interstitialReceivedAdEvent = interstitialPresentingScreenEvent = interstitialDismissingScreenEvent = null;
            AdMobAndroid.interstitialReady = AdMobAndroid.bannerCreated = AdMobAndroid.bannerShowing = false;
            AdMobAndroid.interstitialsShown = 0;
        };
    }

    internal static void BannerLoaded() { receivedAdEvent?.Invoke(); }
    internal static void InterstitialLoaded() { interstitialReceivedAdEvent?.Invoke(); }
    internal static void InterstitialShown()
    {
        interstitialPresentingScreenEvent?.Invoke();
        interstitialDismissingScreenEvent?.Invoke();
    }
}
