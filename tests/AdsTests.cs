/*
 * Checks the level's ad calls against the Admob object, which keeps shown banners by name and
 * counts interstitials. The banner stays until removed, and an interstitial counts only after a
 * load. A rewarded video shows a loading mask, and only a full watch moves the game to the next
 * level.
 */
using admob;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : World
{
    [Fact]
    public void TheBannerShowsUntilRemovedAndAnInterstitialIsLoadedBeforeItShows()
    {
        Level(1, () => { });
        Admob ad = Admob.Instance();
        Assert.Contains("example-banner", ad.banners);
        AdmobInterface.instance.RemoveBanner();
        Assert.Empty(ad.banners);

        // Admob counts a show only when a load came first, so the first call is expected to leave
        // the count at 0 and the second to reach 1.
        AdmobInterface.instance.ShowInterstitialIE();
        Assert.Equal(0, ad.interstitialsShown);
        AdmobInterface.instance.ShowInterstitialIE();
        Assert.Equal(1, ad.interstitialsShown);
    }

    [Fact]
    public void ARewardedVideoIsMaskedWhileItLoadsAndOnlyOneWatchedToItsEndSkipsTheLevel()
    {
        Level(1, () => { });
        AdmobInterface ads = AdmobInterface.instance;
        ads.showRewardedVideo();
        Engine.Run(1);
        GameObject mask = ads.LoadingMask;
        Assert.True(mask.activeInHierarchy);
        Engine.Run(3.1f);
        Assert.False(mask.activeInHierarchy);

        // A start and a close with no rewarded event between must leave the scene at build index
        // 1.
        Admob.Instance().rewardedVideoEventHandler(AdmobEvent.onRewardedVideoStarted, "");
        Admob.Instance().rewardedVideoEventHandler(AdmobEvent.onAdClosed, "");
        Engine.Run(0.05f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        // This time Admob raises started, rewarded and closed in order, so the level moves to
        // index 2 and unlockIndex follows it.
        ads.showRewardedVideo();
        Assert.False(mask.activeInHierarchy);
        Engine.Run(0.05f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(2, PlayerPrefs.GetInt("unlockIndex"));
        Assert.True(mask);
    }
}
