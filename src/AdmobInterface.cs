using admob;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton that persists across scenes and wraps the AdMob plugin for banner, interstitial and
/// rewarded video ads.
/// </summary>
public class AdmobInterface : MonoBehaviour//AdmobInterface.instance
{
    public enum BannerPosition
    {
        ABSOLUTE,
        TOP_LEFT,
        TOP_CENTER,
        TOP_RIGHT,
        MIDDLE_LEFT,
        MIDDLE_CENTER,
        MIDDLE_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_CENTER,
        BOTTOM_RIGHT
    }

    public static AdmobInterface instance; //实例对象
       
    public string bannerID; //横条型广告
    public BannerPosition bannerPosition; //横条型广告的位置
    public string fullID; //全屏广告

    private Admob ad; //admob广告对象

    public string videoID;//视频广告
    private Coroutine maskCoroutine;//屏蔽广告协程
    private GameObject loadingMask; //广告屏蔽层

    private bool isFinished;//视频广告是否看完

    private void Start()
    {
        // Only the first instance initialises ads and shows the banner; any later copy, such as
        // one in a reloaded scene, destroys itself.
        if (instance == null) //单例
        {
            instance = this;
            DontDestroyOnLoad(gameObject);//不会销毁
            initAdmob();//初始化广告

            ShowBanner();//一开始显示横条型广告
        }
        else if (instance != this)
        {
            Destroy(transform.gameObject);
        }
    }

    /// <summary>
    /// The reward handler is attached before initAdmob so that no rewarded-video event is missed.
    /// </summary>
    private void initAdmob()
    {
        ad = Admob.Instance();
        ad.rewardedVideoEventHandler += onRewardedVideoEvent;
        ad.initAdmob(bannerID, fullID);
    }

    /// <summary>
    /// 展示全屏广告。按需显示，没有的话，加载。
    /// </summary>
    public void ShowInterstitialIE()
    {
        // If no interstitial is ready, this call only starts a load and shows nothing; a later
        // call is needed to display it.
        if (ad.isInterstitialReady())
        {
            ad.showInterstitial();
        }
        else
        {
            ad.loadInterstitial();
        }
    }

    public void ShowBanner()
    {
        Admob.Instance().showBannerRelative(AdSize.SmartBanner, (int)bannerPosition, 0, bannerID);
    }

    /// <summary>
    /// Removes the banner that ShowBanner showed under bannerID.
    /// </summary>
    public void RemoveBanner()
    {
        Admob.Instance().removeBanner(bannerID);
    }

    #region------------------------看视频广告（或看视频后得到奖励）-----------------------------

    /// <summary>
    /// The mask layer is made on first use and kept across scenes like its owner.
    /// </summary>
    public GameObject LoadingMask
    {
        get
        {
            if (loadingMask == null)
            {
                loadingMask = new GameObject("LoadingMask");
                DontDestroyOnLoad(loadingMask);
            }
            return loadingMask;
        }
    }

    /// <summary>
    /// 打开视频广告
    /// </summary>
    public void showRewardedVideo()
    {
        // Any previous mask coroutine is stopped first so that only one runs at a time.
        if (maskCoroutine != null) StopCoroutine(maskCoroutine);
        maskCoroutine = StartCoroutine(ShowMask());

        if (ad.isRewardedVideoReady())
        {
            ad.showRewardedVideo();
        }
        else
        {
            ad.loadRewardedVideo(videoID);
        }
    }

    /// <summary>
    /// Shows the mask while the video loads, for 4 seconds at most.
    /// </summary>
    IEnumerator ShowMask()
    {
        LoadingMask.SetActive(true);
        yield return new WaitForSeconds(4f);
        LoadingMask.SetActive(false);
    }



    private void onRewardedVideoEvent(string eventName, string msg)//FYI: eventName is the function name of C#, and msg is the passed in paremeters in the object-c/Java interface
    {
        // The reward flag is set on onRewarded and cleared when a new video starts, so a close
        // without a reward leaves it false.
        if (eventName == AdmobEvent.onRewarded)
        {
            isFinished = true;
        }
        else if (eventName == AdmobEvent.onAdClosed)
        {
            if (isFinished) //这一步检查是为了防止没看完广告就已经获得奖励的情况
            {
                // The reward: the current level is skipped, as the NextLevel button does it.
                GameObject.Find("Canvas/ScenesManager").GetComponent<ScenesManager>().NextLevel();
            }

        }
        else if (eventName == AdmobEvent.onRewardedVideoStarted) //隐藏屏蔽层
        {
            isFinished = false;

            if (maskCoroutine != null) StopCoroutine(maskCoroutine);
            LoadingMask.SetActive(false);
        }
    }

    #endregion
}
