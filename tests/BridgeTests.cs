/*
 * Exercises the Evledex4Unity bridge and its ad and payment callback objects inside the simulated
 * engine. Results are checked only through logged lines, player money, gold and guns, PlayerPrefs
 * counters, dialog text and HUD labels. Each test drives input with Tap at screen points, advances
 * time with EngineHost.Step or EngineHost.Run, and calls callback methods directly. Order across
 * frames matters in several tests: a video or payment result takes effect only after a further
 * Step, so assertions made before that Step expect the old values.
 */
using System;
using UnityEngine;
using Xunit;

public class BridgeTests : World
{
    /// <summary>
    /// These are getters rather than stored fields, so every access reads the current singleton,
    /// including after EngineHost.NewScene.
    /// </summary>
    static Evledex4Unity Bridge { get { return Evledex4Unity.Instance; } }
    static PlayerData Player { get { return SingletonMono<DataManager>.instance.playerData; } }
    static DialogManager Dialogs { get { return SingletonMono<DialogManager>.instance; } }

    [Fact]
    public void StartOpensTheBridgeAndItsCallbackObjectsPersist()
    {
        // No call comes before these checks, so the bridge's startup lines must already be in the
        // log when the test body begins.
        Assert.True(Logged("[java ad] init") && Logged("[java pay] onCreate") && Logged("+++ Close banner For init"));
        Assert.True(Logged("[java ad] setHandleName AdVedioCallBack") && Logged("[java pay] setHandleName PayCallback"));
        EngineHost.NewScene();
        // After a scene change the two callback singletons and the PayCallback object must still
        // exist, while the GameManager object must be gone.
        Assert.True(AdVedioCallBack.Instance && AdPayCallback.Instance);
        Assert.NotNull(GameObject.Find("PayCallback"));
        Assert.Null(GameObject.Find("GameManager"));
    }

    [Fact]
    public void CashVideoPaysOnlyAfterTheVideoResult()
    {
        Bridge.showAddCashIcon();
        // A tap at (10, 10) falls outside the cash icon and must start no video; the tap at (100,
        // 50) hits it and plays video 18.
        Tap(10, 10);
        Assert.False(Logged("ShowVideoAd"));
        Tap(100, 50);
        Assert.True(Logged("[java ad] video 18 played"));
        // The reward is not paid in the frame of the video; only the next Step moves money from 0
        // to 1000 and updates the dialog and the TextMoney label.
        Assert.Equal(0, Player.money);
        EngineHost.Step();
        Assert.Equal(1000, Player.money);
        Assert.Equal("You got 1000 cash from video.", Dialogs.textMessage.text);
        Assert.Equal("1000", GameObject.Find("TextMoney").GetComponent<UnityEngine.UI.Text>().text);
        // A second success result after the payout must not pay again, so money stays at 1000.
        AdVedioCallBack.Instance.handleResult("1");
        Assert.Equal(1000, Player.money);
    }

    [Fact]
    public void VictoryIconPaysFourTimesAndATapOutsideHidesIt()
    {
        // With victoryCash set to 100, money is expected to grow by 400 (four times 100), and the
        // message names 500, which is the 100 plus that 400.
        AdVedioCallBack.Instance.victoryCash = 100;
        Bridge.showX4RewardIcon();
        Tap(500, 300);
        Assert.True(Logged("[java ad] video 15 played"));
        EngineHost.Step();
        Assert.Equal(400, Player.money);
        Assert.Equal("You got 500 Total.", Dialogs.textMessage.text);
        Bridge.showX4RewardIcon();
        // The point (1000, 700) lies outside the icon, so this tap hides it and clears
        // curIconName.
        Tap(1000, 700);
        Assert.Equal("", Bridge.curIconName);
    }

    [Fact]
    public void GiftIconCountsVideosUntilTheGunUnlocks()
    {
        // The scene's ShopView is deactivated and a subclass that counts Setup calls is added, so
        // the test can check that the unlock sets the shop up exactly once.
        var shop = GameObject.Find("ShopView");
        shop.SetActive(false);
        var counting = new GameObject("CountingShop").AddComponent<CountingShopView>();
        Bridge.showGiftAssultIcon();
        Assert.True(Logged("ShowVideoIcon : p1804"));
        // Each view is a tap on the gift icon followed by a Step for the result; three views pass
        // through 'Watch 2 more' and 'Watch 1 more' and then unlock gun 2.
        for (int views = 0; views < 3; views++)
        {
            Tap(100, 100);
            EngineHost.Step();
        }
        Assert.True(Logged("Watch 2 more video to unlock the Black Snake") && Logged("Watch 1 more video"));
        Assert.Contains(2, Player.guns);
        Assert.Equal(1, counting.setups);
        Assert.True(Logged("Black Snake Unlocked!"));
        // The per-icon PlayerPrefs counter holds the 3 views, and the icon is hidden after the
        // unlock.
        Assert.Equal(3, PlayerPrefs.GetInt("ADS_COUNT_GiftAssultIcon"));
        Assert.Equal("", Bridge.curIconName);
    }

    /// <summary>
    /// For a threshold n, the first n calls leave the gun locked, call n + 1 unlocks it, and call n
    /// + 2 changes nothing: the counter stays at n + 1 and no further alert is logged. For example,
    /// giftSniperCallback with threshold 2 alerts on calls one and two, unlocks gun 13 with a third
    /// alert on call three, and leaves the count at 3 on call four.
    /// </summary>
    [Theory]
    [InlineData("giftSpecialCallback", "GiftSpecialIcon", 4, 28)]
    [InlineData("giftGhostSniperCallback", "GiftGhostSniperIcon", 2, 21)]
    [InlineData("giftMachineCallback", "GiftMachineIcon", 0, 9)]
    [InlineData("giftSniperCallback", "GiftSniperIcon", 2, 13)]
    public void EachGiftUnlocksAtItsThresholdAndItsCountStops(string callback, string icon, int threshold, int gun)
    {
        var method = typeof(AdVedioCallBack).GetMethod(callback);
        for (int i = 0; i < threshold; i++)
        {
            method.Invoke(AdVedioCallBack.Instance, null);
        }
        Assert.DoesNotContain(gun, Player.guns);
        method.Invoke(AdVedioCallBack.Instance, null);
        Assert.Contains(gun, Player.guns);
        Assert.True(Logged("Unlocked!"));
        method.Invoke(AdVedioCallBack.Instance, null);
        Assert.Equal(threshold + 1, PlayerPrefs.GetInt("ADS_COUNT_" + icon));
        // Exactly one alert says 'Watch 1 more'; when the threshold is 0 there is no countdown, so
        // the same check means exactly one alert of any text.
        Assert.Equal(1, CountLogged("[java ad] alert: " + (threshold == 0 ? "" : "Watch 1 more")));
        Assert.Equal(threshold + 1, CountLogged("[java ad] alert: "));
    }

    [Fact]
    public void GunListedInGunCrafShowsNoIconAndHomePageShowsTheSecondVariant()
    {
        // Showing the machine gift here must log no ShowVideoIcon at all; on the home page, the
        // second special variant shows icon p1813 after one video callback.
        Bridge.showGiftMachineIcon();
        Assert.False(Logged("ShowVideoIcon"));
        Bridge.isHomePage = true;
        Bridge.showGiftSpecialIcon2();
        AdVedioCallBack.Instance.giftSpecialCallback();
        Assert.True(Logged("ShowVideoIcon : p1813"));
    }

    [Fact]
    public void HomePopupTappedOutsideHidesAndRestsForThirtySeconds()
    {
        Bridge.ShowHomeGetGunIcon();
        // The home popup shows the three icons p1825, p1814 and p1822, and not p1826.
        Assert.True(Logged("p1825") && Logged("p1814") && Logged("p1822"));
        Assert.False(Logged("p1826"));
        Tap(1000, 700);
        Assert.Equal("", Bridge.curIconName);
        // The log is cleared so that the next checks see only lines written after the popup was
        // hidden.
        EngineHost.Log.Clear();
        Bridge.ShowHomeGetGunIcon();
        Assert.False(Logged("ShowVideoIcon"));
        // Right after hiding, the popup stays away; just over 30 seconds must pass before it may
        // show again.
        EngineHost.Run(30.1f);
        Bridge.ShowHomeGetGunIcon();
        Assert.True(Logged("ShowVideoIcon"));
    }

    [Fact]
    public void LackDialogsOfferAVideoForCashOrGold()
    {
        Bridge.showlackCashDialog();
        Assert.Equal(DialogIndex.MsgDialog, Dialogs.currentDialog);
        Assert.Equal("Watch a video to get 1000 cash", Dialogs.textMessage.text);
        // Confirming the dialog starts the video, and the reward lands on the following Step: 1000
        // cash for the cash dialog and 10 gold for the gold one, with the TextGold label
        // following.
        Dialogs.OnOk();
        EngineHost.Step();
        Bridge.showlackGoldDialog();
        Dialogs.OnOk();
        EngineHost.Step();
        Assert.Equal(1000, Player.money);
        Assert.Equal(10, Player.gold);
        Assert.Equal("10", GameObject.Find("TextGold").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void FullScreenAdsComeAfterTheirDelayUnlessAdFree()
    {
        Bridge.ShowFullScreenAd("3");
        AdVedioCallBack.Instance.showDelayOver();
        // Nothing appears after 0.1 s, but ads 3 and 12 both appear by 0.3 s in total, so the
        // delay ends somewhere between the two.
        EngineHost.Run(0.1f);
        Assert.False(Logged("[java ad] full ad"));
        EngineHost.Run(0.2f);
        Assert.True(Logged("[java ad] full ad 3") && Logged("[java ad] full ad 12"));
        // Once ad-free, ad 4 is never shown and is only logged as free.
        Bridge.SetAdFree();
        Bridge.ShowFullScreenAd("4");
        EngineHost.Run(0.3f);
        Assert.False(Logged("[java ad] full ad 4"));
        Assert.True(Logged("FullAd: 4 is Free"));
    }

    [Fact]
    public void PauseAdShowsOnceAfterFiveUntouchedSeconds()
    {
        AdVedioCallBack.Instance.stratPauseTimer();
        EngineHost.Run(3);
        // The tap restarts the five-second wait: 3 s after it there is no ad, 5.1 s after it ad 11
        // shows, and the further 10 seconds must not show it again.
        Tap(1, 1);
        EngineHost.Run(3);
        Assert.False(Logged("full ad 11"));
        EngineHost.Run(2.1f);
        EngineHost.Run(10);
        Assert.Equal(1, CountLogged("[java ad] full ad 11"));
        AdVedioCallBack.Instance.stratPauseTimer();
        // Stopping the timer right after starting it means 6 s pass without an ad.
        AdVedioCallBack.Instance.stopPauseTimer();
        EngineHost.Run(6);
        Assert.Equal(1, CountLogged("[java ad] full ad 11"));
    }

    [Fact]
    public void PaymentIsAnsweredUnpaidAndOnlyASuccessResultRunsTheCallbackOnce()
    {
        int paid = 0;
        AdPayCallback.Instance.SetCallback(id => paid += id);
        Bridge.Pay(5);
        Bridge.Pay(6, "gold");
        // Both charge lines appear only after a Step.
        EngineHost.Step();
        Assert.True(Logged("[java pay] charge 5") && Logged("[java pay] charge 6 gold"));
        // An empty result and a result starting with 2 pay nothing; the first '1,7,text' calls the
        // callback with id 7 and the repeat does not, so paid ends at 7.
        AdPayCallback.Instance.handleResult("");
        AdPayCallback.Instance.handleResult("2,7,text");
        Assert.Equal(0, paid);
        AdPayCallback.Instance.handleResult("1,7,text");
        AdPayCallback.Instance.handleResult("1,7,text");
        Assert.Equal(7, paid);
    }

    [Fact]
    public void MessagesReachTheJavaSide()
    {
        Bridge.Toast("hello");
        Bridge.ShowToast("short");
        Bridge.ShowVideoRewardDlg(50);
        Bridge.ExitGame();
        Bridge.FbShare();
        // Toast reaches the Java side as an alert and ShowToast as a toast, and
        // ShowVideoRewardDlg(50) becomes an alert naming 50 gold.
        Assert.True(Logged("[java ad] alert: hello") && Logged("[java ad] toast: short"));
        Assert.True(Logged("[java ad] alert: Congratulations! Get a double rewards, Gold: 50"));
        Assert.True(Logged("[java ad] exit dialog: Are you sure exit game?") && Logged("[java ad] share to Facebook"));
    }

    [Fact]
    public void HiddenIconShowsAgainOnlyForGiftsAndCash()
    {
        Bridge.showAddCashIcon();
        // While the icon is hidden, a tap where the cash icon was starts no video.
        Bridge.hideIconTemp();
        Tap(100, 50);
        Assert.False(Logged("ShowVideoAd"));
        Bridge.showGiftIconAfterHidden();
        // Two ShowVideoIcon lines for p1801 are expected, one for the first show and one for the
        // reshow after hiding; the sniper gift is reshown the same way, while the x4 reward icon
        // is not reshown and curIconName is cleared instead.
        Assert.Equal(2, CountLogged("ShowVideoIcon : p1801"));
        Bridge.showGiftSniperIcon();
        Bridge.showGiftIconAfterHidden();
        Assert.Equal(2, CountLogged("ShowVideoIcon : p1830"));
        Bridge.showX4RewardIcon();
        Bridge.showGiftIconAfterHidden();
        Assert.Equal("", Bridge.curIconName);
    }

    [Fact]
    public void RewardedVideoWrappersAnswerTrueAfterTheVideo()
    {
        bool? ads = null, unityAds = null;
        SingletonMono<AdsManager>.instance.ShowRewardedVideo(ok => ads = ok);
        var unity = SingletonMono<UnityAdsManager>.instance;
        // Asking whether ads are available first initializes the ads SDK; each wrapper then
        // answers true one Step after its request.
        Assert.True(unity.IsCheckAdsAvailable() && Logged("[ads sdk] Initialize"));
        EngineHost.Step();
        Assert.True(ads);
        unity.ShowVideo(ok => unityAds = ok);
        EngineHost.Step();
        Assert.True(unityAds);
    }

    [Fact]
    public void HelpersLogAndHideChildren()
    {
        var root = new GameObject("Root");
        // This creates child A under Root, so the name log lists Root then A, and hiding by name
        // deactivates A.
        Scene.Child<Transform>(root.transform, "A");
        Assert.Equal("x", Bridge.dealText("x"));
        Bridge.LogGOsChildsName(root);
        Bridge.HideChildeByName(root, new[] { "A" });
        Bridge.LogComponetsName(root);
        Bridge.plusLog(5);
        Assert.False(root.transform.Find("A").gameObject.activeSelf);
        Assert.True(Logged("has childs as follow: \nRoot\nA") && Logged("UnityEngine.Transform") && Logged("+++ 5"));
        // The fake server time must lie within one day (86400 s) of the real Unix time in seconds.
        Assert.InRange(Bridge.getFakeServerTime(), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 86400, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 86400);
    }

    /// <summary>
    /// Counts Setup calls and still runs the base Setup, so the shop otherwise behaves as usual.
    /// </summary>
    class CountingShopView : ShopView
    {
        public int setups;

        public override void Setup(ViewParams viewParams)
        {
            setups++;
            base.Setup(viewParams);
        }
    }
}
