/*
 * Links a native video-ad plugin (reached through Evledex4Unity) to in-game rewards. Each frame,
 * Update checks whether a tap hit a video icon; if so it asks for the matching video ad and arms
 * one reward callback through SetCallback. When the native side reports a result, handleResult
 * runs and clears that callback only if the result is "1". The same component also shows
 * full-screen ads after short coroutine delays or after five seconds without touches, and keeps
 * per-gift watch counts in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System;

public class AdVedioCallBack : MonoBehaviour
{

    /// <summary>
    /// Holds at most one pending reward. Each SetCallback replaces it, and handleResult clears it
    /// after one success.
    /// </summary>
    private Action callback;
    /// <summary>
    /// Set by the most recent Awake, so it stays null until one instance has woken.
    /// </summary>
    private static AdVedioCallBack mInstance = null;
    public static AdVedioCallBack Instance
    {
        get { return mInstance; }
    }

    private float normalDelay = 0.2f;
    private float overDelay = 0.2f;

    void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");
        
        mInstance = this;
        
        // Keeps the object alive across scene loads, so native results still find it.
        DontDestroyOnLoad(gameObject);
    }
    public void handleResult(string result)
    {
        Debug.Log("+++AdVedioCallBack handleResult: " + result);

        // A non-numeric result makes int.Parse throw. Only exactly 1 grants the reward, so "0",
        // empty or null do nothing.
        if (!string.IsNullOrEmpty(result) && int.Parse(result) == 1)
        {
            // 广告播放成功的回调，予以用户奖励。
            // 完成视频广告的播放
            Debug.Log("+++AdVedioCallBack" );
            if (callback != null) {
                callback();
                // Clearing after the call means a repeated "1" result grants nothing twice.
                callback = null;
            }
        }
    }

    public void SetCallback(Action action) {
        callback = action;

        //如果有开启debug，则直接执行改回调。
        if (Evledex4Unity.Instance.isDebug) {
            Debug.Log("+++ [Debug]VideoAd callback");
            callback();
        }
    }

    IEnumerator delayNomal(string index)
    {
        Debug.Log("+++ Ready To Show Nomal Delay");
        yield return new WaitForSeconds(normalDelay);
        Evledex4Unity.Instance.AndroidFullAd(index);
    }
    IEnumerator delayOver()
    {
        Debug.Log("+++ Ready To Show Over Delay");
        yield return new WaitForSeconds(overDelay);
        Evledex4Unity.Instance.AndroidFullAd("12");
    }
    /// <summary>
    /// The coroutine is started by its string name, so renaming delayNomal breaks this call without
    /// a compile error.
    /// </summary>
    public void showDelayFull(string index)
    {
        StartCoroutine("delayNomal",index);
    }
    public void showDelayOver()
    {
        StartCoroutine("delayOver");
    }

    private bool isPause=false;
    private float timeAtPauseStart;
    

    public void stratPauseTimer()
    {
        Debug.Log("+++ PauseAd Timer Started!");
        // realtimeSinceStartup ignores Time.timeScale, so the countdown keeps running while the
        // game is paused through timeScale.
        timeAtPauseStart = Time.realtimeSinceStartup;
        isPause = true;
    }

    public void stopPauseTimer()
    {
        Debug.Log("+++ PauseAd Timer Stoped!");
        isPause = false;
    }

    
    void Update()
    {
        // Fires one full-screen ad once more than 5 seconds pass since the start or since the last
        // touch. It then clears isPause, so it cannot fire again until stratPauseTimer runs.
        if ( isPause && Time.realtimeSinceStartup -  timeAtPauseStart > 5) {
            isPause=false;
            Evledex4Unity.Instance.AndroidFullAd("11");
        }

        // Any touch while paused restarts the 5-second window. A touch 4 seconds in pushes the ad
        // to 9 seconds after the pause began.
        if (isPause && Input.touchCount > 0)
        {
            Debug.Log("+++ PauseAd Timer Restarted!");
            timeAtPauseStart = Time.realtimeSinceStartup;
        }

        // The icon name picks the ad slot and the reward. The five gift icons share slot "19" but
        // arm different callbacks.
        if (Evledex4Unity.Instance.CheckInVideoIconArea())
        {
            //判断矩形坐标点是否在p1801区域点击视频奖励得金币
            if (Evledex4Unity.Instance.curIconName == "p1801")
            {
                Evledex4Unity.Instance.ShowVideoAd("18");
                SetCallback(addCashCallback);
            }
            //p1831 4倍胜利奖励
            if (Evledex4Unity.Instance.curIconName == "p1831")
            {
                Evledex4Unity.Instance.ShowVideoAd("15");

                SetCallback(victoryX4Callback);
            }

            if (Evledex4Unity.Instance.curIconName == "GiftSpecialIcon")
            {
                Evledex4Unity.Instance.ShowVideoAd("19");
                SetCallback(giftSpecialCallback);
            }
            if (Evledex4Unity.Instance.curIconName == "GiftAssultIcon")
            {
                Evledex4Unity.Instance.ShowVideoAd("19");
                SetCallback(giftAssultCallback);
            }
            if (Evledex4Unity.Instance.curIconName == "GiftGhostSniperIcon")
            {
                Evledex4Unity.Instance.ShowVideoAd("19");
                SetCallback(giftGhostSniperCallback);
            }
            if (Evledex4Unity.Instance.curIconName == "GiftMachineIcon")
            {
                Evledex4Unity.Instance.ShowVideoAd("19");
                SetCallback(giftMachineCallback);
            }
            if (Evledex4Unity.Instance.curIconName == "GiftSniperIcon")
            {
                Evledex4Unity.Instance.ShowVideoAd("19");
                SetCallback(giftSniperCallback);
            }
        }

        if (Evledex4Unity.Instance.CheckInNotVideoIconArea())
        {
           // A tap outside the icon hides it only for the p1831 icon or while a pop-up shows. In
           // the pop-up case it also starts the 30-second freeze on isCanShowPop.
           if(Evledex4Unity.Instance.curIconName == "p1831" || Evledex4Unity.Instance.isShowPop){
                if(Evledex4Unity.Instance.isShowPop)
                    StartCoroutine("HomwViewPopFreezer");
                Evledex4Unity.Instance.HiddenVideoIcon();  
           }          
        }
    }



    /// <summary>
    /// These are public, so a value set in the Inspector replaces these defaults.
    /// </summary>
    public int addCash=1000;
    public int addGold=10;
    //额外奖励
    public void extraVideoCallback()
    {
    }
    //获得额外金币
    public void addCashCallback()
    {
        SingletonMono<DataManager>.instance.AddMoney(addCash, 0);
        DialogManager.Show(DialogIndex.MsgDialog, new MsgDialogParam { msg = "You got " + addCash + " cash from video."});
        SingletonMono<MainUIControl>.instance.playerProfileUI.LoadData();
    }

    public int victoryCash;
    public void victoryX4Callback()
    {
        Evledex4Unity.Instance.HiddenVideoIcon();
        // The cash added is victoryCash times 4. The message text is built separately from
        // victoryCash times 5.
        SingletonMono<DataManager>.instance.AddMoney(victoryCash * 4, 0);
        DialogManager.Show(DialogIndex.MsgDialog, new MsgDialogParam { msg = "You got " + victoryCash*5 + " Total."});
    }

    public bool isCanShowPop=true;
    IEnumerator HomwViewPopFreezer()
    {
        isCanShowPop = false;
        // WaitForSeconds uses scaled time, so with timeScale at 0 the freeze does not end.
        yield return new WaitForSeconds(30);
        isCanShowPop = true;
    }

    public void giftSpecialCallback()
    {
        Evledex4Unity.Instance.HiddenVideoIcon();
        // The counter counts watched videos for this gift. Values 0–3 show how many remain (4
        // minus the count), 4 unlocks gun 28, and the count stops rising at 5. For example, a
        // stored 1 toasts "Watch 3 more" and saves 2.
        int addCount = PlayerPrefs.GetInt("ADS_COUNT_GiftSpecialIcon", 0);
        if (addCount < 4)
        {
            Evledex4Unity.Instance.Toast("Watch " + (4 - addCount) + " more video to unlock the Dead Shot");
        }
        else if(addCount == 4)
        {
            SingletonMono<DataManager>.instance.AddNewGun(28);
            refreshGunUI();
            Evledex4Unity.Instance.Toast("Dead Shot Unlocked!");
        }
        // Capping at 5 keeps a count of 4 from reaching the unlock branch a second time.
        if(addCount < 5)
        PlayerPrefs.SetInt("ADS_COUNT_GiftSpecialIcon", addCount + 1);
        // The icon is shown again in its home-page or other variant, whether or not the gun was
        // unlocked.
        if (Evledex4Unity.Instance.isHomePage)
        {
            Evledex4Unity.Instance.showGiftSpecialIcon2();
        }
        else
        {
            Evledex4Unity.Instance.showGiftSpecialIcon();
        }
    }

    public void giftAssultCallback()
    {
        Evledex4Unity.Instance.HiddenVideoIcon();
        int addCount = PlayerPrefs.GetInt("ADS_COUNT_GiftAssultIcon", 0);
        // Needs two earlier views. Counts 0 and 1 toast, 2 unlocks gun 2, and the count stays at 3
        // afterward.
        if(addCount < 2) {
            Evledex4Unity.Instance.Toast("Watch " + (2 - addCount) + " more video to unlock the Black Snake");
        } else if(addCount == 2) {
            SingletonMono<DataManager>.instance.AddNewGun(2);
            refreshGunUI();
            Evledex4Unity.Instance.Toast("Black Snake Unlocked!");
        }
        if(addCount < 3)
            PlayerPrefs.SetInt("ADS_COUNT_GiftAssultIcon", addCount + 1);
        Evledex4Unity.Instance.showGiftAssultIcon();
    }

    public void giftGhostSniperCallback()
    {
        Evledex4Unity.Instance.HiddenVideoIcon();
        int addCount = PlayerPrefs.GetInt("ADS_COUNT_GiftGhostSniperIcon", 0);
        if (addCount < 2)
        {
            Evledex4Unity.Instance.Toast("Watch " + (2 - addCount) + " more video to unlock the Red Arrow");
        }
        else if (addCount == 2)
        {
            SingletonMono<DataManager>.instance.AddNewGun(21);
            refreshGunUI();
            Evledex4Unity.Instance.Toast("Red Arrow Unlocked!");
        }
        if (addCount < 3)
            PlayerPrefs.SetInt("ADS_COUNT_GiftGhostSniperIcon", addCount + 1);
        if (Evledex4Unity.Instance.isHomePage)
        {
            Evledex4Unity.Instance.showGiftGhostSniperIcon2();
        }
        else
        {
            Evledex4Unity.Instance.showGiftGhostSniperIcon();
        }
    }

    public void giftMachineCallback()
    {
        Evledex4Unity.Instance.HiddenVideoIcon();
        int addCount = PlayerPrefs.GetInt("ADS_COUNT_GiftMachineIcon", 0);
        // With the default of 0 the first branch cannot match, so the first video unlocks gun 9
        // and stores 1. Later calls only re-show the icon.
        if (addCount < 0)
        {
            Evledex4Unity.Instance.Toast("Watch " + (-addCount) + " more video to unlock the Autobot");
        }
        else if (addCount == 0)
        {
            SingletonMono<DataManager>.instance.AddNewGun(9);
            refreshGunUI();
            Evledex4Unity.Instance.Toast("Autobot Unlocked!");
        }
        if (addCount < 1)
            PlayerPrefs.SetInt("ADS_COUNT_GiftMachineIcon", addCount + 1);
        Evledex4Unity.Instance.showGiftMachineIcon();
    }

    public void giftSniperCallback()
    {
        Evledex4Unity.Instance.HiddenVideoIcon();
        int addCount = PlayerPrefs.GetInt("ADS_COUNT_GiftSniperIcon", 0);
        // Same two-view scheme as the other gifts: counts 0 and 1 toast, 2 unlocks gun 13, and the
        // count is capped at 3.
        if (addCount < 2)
        {
            Evledex4Unity.Instance.Toast("Watch " + (2 - addCount) + " more video to unlock the Strong Sniper");
        }
        else if (addCount == 2)
        {
            SingletonMono<DataManager>.instance.AddNewGun(13);
            refreshGunUI();
            Evledex4Unity.Instance.Toast("Strong Sniper Unlocked!");
        }
        if (addCount < 3)
            PlayerPrefs.SetInt("ADS_COUNT_GiftSniperIcon", addCount + 1);
        if (Evledex4Unity.Instance.isHomePage)
        {
            Evledex4Unity.Instance.showGiftSniperIcon2();
        }
        else
        {
            Evledex4Unity.Instance.showGiftSniperIcon();
        }
    }


    private void refreshGunUI() 
    {
        // Refreshes the shop only if a ShopView is active in the scene. Otherwise the new gun
        // appears the next time the shop loads its own data.
        if (FindObjectOfType<ShopView>())
        {
            FindObjectOfType<ShopView>().Refresh();
        }
        else
        {
            Debug.Log("+++ ShopView Is Null!!!");
        }
    }
}
