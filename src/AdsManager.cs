/*
 * Sends rewarded and plain video requests to Evledex4Unity with the fixed argument "18". It then
 * registers an action with AdVedioCallBack, and when that action runs the caller's callback
 * receives true.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;


public class AdsManager : SingletonMono<AdsManager>
{
    public TypeAds typeAds = TypeAds.UnityADS;

    //for test
    public bool IsCheckAdsAvailable()
    {
        return true;
    }

    public void ShowRewardedVideo(System.Action<bool> callback)
    {
        // Frame 1 of the stack trace is the method that called this one, so the log shows the
        // class that asked for the ad.
        var methodName = new StackTrace().GetFrame(1).GetMethod().ReflectedType.Name;
        Debug.Log("+++ AdsManager.ShowRewardedVideo : " + methodName);
        Evledex4Unity.Instance.ShowVideoAd("18");

        AdVedioCallBack.Instance.SetCallback(() =>
        {
			// The result is always true, so callers cannot tell a watched video from any other
			// outcome.
			callback(true);
        });
    }

    //for test
    public void ShowVideo(System.Action<bool> callback)
    {
        Debug.Log("+++ AdsManager.ShowVideo");
        Evledex4Unity.Instance.ShowVideoAd("18");

        AdVedioCallBack.Instance.SetCallback(() =>
        {
			callback(true);
        });
    }
}
