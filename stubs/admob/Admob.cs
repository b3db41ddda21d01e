// Stand-in for the AdMob plugin (namespace admob) and its ad network, not the real plugin: no ad
// is fetched or drawn. It keeps what it was asked, for a caller to read: the banners shown, by
// name, until removed, and how many interstitials were shown. A load makes that ad ready at once;
// a show uses it up.
using System;
using System.Collections.Generic;

namespace admob
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public static class AdmobEvent
    {
        public const string onRewarded = "onRewarded";
        public const string onAdClosed = "onAdClosed";
        public const string onRewardedVideoStarted = "onRewardedVideoStarted";
    }

    public class Admob
    {
        static Admob instance;

        public static Admob Instance() => instance ??= new Admob();

        /// <summary>Host side: the next Instance() is a new one.</summary>
        public static void Reset() => instance = null;

        public Action<string, string> rewardedVideoEventHandler;
        public readonly HashSet<string> banners = new HashSet<string>();
        public int interstitialsShown;
        bool interstitialReady, rewardedVideoReady;

        public void initAdmob(string bannerID, string fullID)
        {
        }

        public void showBannerRelative(AdSize size, int position, int marginY, string name) => banners.Add(name);

        public void removeBanner(string name) => banners.Remove(name);

        public bool isInterstitialReady() => interstitialReady;

        public void loadInterstitial() => interstitialReady = true;

        public void showInterstitial()
        {
            if (interstitialReady) interstitialsShown++;
            interstitialReady = false;
        }

        public bool isRewardedVideoReady() => rewardedVideoReady;

        public void loadRewardedVideo(string id) => rewardedVideoReady = true;

        /// <summary>A ready video is watched to its end: started, rewarded, closed.</summary>
        public void showRewardedVideo()
        {
            if (!rewardedVideoReady) return;
            rewardedVideoReady = false;
            foreach (string e in new[] { AdmobEvent.onRewardedVideoStarted, AdmobEvent.onRewarded, AdmobEvent.onAdClosed })
                rewardedVideoEventHandler?.Invoke(e, "");
        }
    }
}
