/*
 * Initializes Unity Ads at Start when the platform supports it and reports readiness from that
 * SDK. Both show methods, however, route through Evledex4Unity and report back through
 * AdVedioCallBack. HandleShowResult maps a Unity Ads result onto the callBack field: true for
 * Finished, false for Skipped or Failed.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class UnityAdsManager : SingletonMono<UnityAdsManager>
{
    System.Action<bool> callBack = null;

    void Start()
    {
        if (Advertisement.isSupported)
        {
            // The second argument of Advertisement.Initialize is test mode, so Unity Ads starts in
            // test mode here.
            Advertisement.Initialize(URLConfig.UnityAdsID, true);
        }
    }

    public bool IsCheckAdsAvailable()
    {
        // This reflects Unity Ads readiness, not whether the Evledex4Unity video used by the show
        // methods can play.
        return Advertisement.IsReady();
    }

    /// <summary>
    /// Shows through Evledex4Unity rather than Unity Ads, and the caller always receives true once
    /// the registered callback fires.
    /// </summary>
    public void ShowRewardedVideo(System.Action<bool> callback)
    {
        Debug.Log("+++ UnityAdsManager.ShowRewardedVideo");
        Evledex4Unity.Instance.ShowVideoAd("18");
        AdVedioCallBack.Instance.SetCallback(() =>
        {
            callback(true);
        });
    }

    /// <summary>
    /// Same flow as ShowRewardedVideo, except the log line is written after the callback is
    /// registered.
    /// </summary>
    public void ShowVideo(System.Action<bool> callback)
    {
        Evledex4Unity.Instance.ShowVideoAd("18");

        AdVedioCallBack.Instance.SetCallback(() =>
        {
            callback(true);
        });
        Debug.Log("UnityAdsManager.ShowVideo");
    }

    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            if (callBack != null)
            {
                callBack(true);
            }
            // Clearing the field after invoking it makes each stored callback fire at most once,
            // whichever result arrives.
            callBack = null;
        }
        else if (result == ShowResult.Skipped)
        {
            if (callBack != null)
            {
                callBack(false);
            }
            callBack = null;
        }
        else if (result == ShowResult.Failed)
        {
            if (callBack != null)
            {
                callBack(false);
            }
            callBack = null;
        }
    }
}
