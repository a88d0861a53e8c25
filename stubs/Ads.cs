// Stand-in for the ad network SDK: the ad network is not rebuilt; nothing is shown, each request
// is counted and logged.
using System;
using UnityEngine;

public static class AdNetwork
{
    public static int interstitialsShown, rewardedVideosShown;

    public static void ShowInterstitial()
    {
        interstitialsShown++;
        Debug.Log("Ad: interstitial shown (" + interstitialsShown + ")");
    }

    // Reports the video as watched to the end.
    public static void ShowRewardedVideo(Action<bool> onClosed)
    {
        rewardedVideosShown++;
        Debug.Log("Ad: rewarded video shown (" + rewardedVideosShown + ")");
        if (onClosed != null) onClosed(true);
    }

    internal static void Reset()
    {
        interstitialsShown = 0;
        rewardedVideosShown = 0;
    }
}
