// Stand-in for the ad SDK and its GSS helper: there is no ad network here, so each rewarded video counts as watched.
using System;
using UnityEngine;

namespace Consoli
{
    public static class ConsoliAds
    {
        public static event Action onRewardedVideoAdShownEvent;

        internal static void rewardedVideoShown()
        {
            onRewardedVideoAdShownEvent?.Invoke();
        }
    }

    public static class ConsoliGSSUtills
    {
        public static void showRewardedVideo()
        {
            Debug.Log("Rewarded video shown");
            ConsoliAds.rewardedVideoShown();
        }

        public static void removeAds()
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
    }
}
