/*
 * Declares entry points and event handlers for Google Mobile Ads rewarded and interstitial ads,
 * with fields for the two ad objects, a device id, a pending result callback and a reload flag. As
 * written, the show methods only write a log line and do not invoke the callback they are given,
 * and the request and Start bodies are empty. Callers therefore get no result back through this
 * class.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class AdModManager : SingletonMono<AdModManager>
{
    RewardBasedVideoAd rewardBasedVideo;

    InterstitialAd interstitial;

    string deviceID;

    System.Action<bool> callBack = null;

    bool isReload;

    public void RequestRewardGoldVideo()
    {
    }

    /// <summary>
    /// The callback parameter shadows the callBack field, and this body neither stores nor invokes
    /// it.
    /// </summary>
    public void ShowRewardedVideo(System.Action<bool> callBack)
    {
		Debug.Log ("+++ AdModManager.ShowRewardedVideo");
    }

    void RequestInterstitial()
    {
    }

    public void ShowVideo(System.Action<bool> callBack)
    {
		Debug.Log ("+++ AdModManager.ShowVideo");
    }

    void Start()
    {
    }

    public static string GetAndroidAdMobID()
    {
        return "";
    }

    public static string Md5Sum(string strToEncrypt)
    {
        return "";
    }

    #region Interstitial callback handlers
    /// <summary>
    /// Each handler takes a sender plus event args, the EventHandler shape of the SDK's ad events,
    /// so it can be subscribed to them directly.
    /// </summary>
    public void OnAdLoaded(object sender, EventArgs args)
    {
    }

    public void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void OnAdOpening(object sender, EventArgs args)
    {
    }

    public void OnAdStarted(object sender, EventArgs args)
    {
    }

    public void OnAdRewarded(object sender, Reward args)
    {
    }

    public void OnAdClosed(object sender, EventArgs args)
    {
    }

    public void OnAdLeavingApplication(object sender, EventArgs args)
    {
    }
    #endregion

    #region Reward-Based video callback handlers
    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
    }
    #endregion
}
