/*
 * Lazily created singleton that forwards ad, share, toast, video icon and payment requests to two
 * Android Java classes through static calls. The first access to Instance runs Init, which gets
 * the current Unity activity, initializes both Java classes and creates the callback GameObjects
 * whose names are registered with Java, so results come back to AdVedioCallBack and AdPayCallback.
 * The video icon methods keep isShowVideoIcon, curIconName and isShowPop up to date, and the touch
 * checks and showGiftIconAfterHidden read them. Gift icons step through per-gift name lists using
 * counters stored in PlayerPrefs, and ownership comes from ConfigManager records.
 */
using UnityEngine;
using System;

/// <summary>
/// Evledex4 unity.
/// </summary>
public class Evledex4Unity
{

    /// Android API Controll
    private readonly string AndroidAdClassName = "doct.aunt.FruLab";
    private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
    private readonly string AndroidPayClassName = "doct.aunt.DriLab";



    private static Evledex4Unity mInstance;
    private AndroidJavaClass mAndroidAdClass;
    private AndroidJavaClass mAndroidPayClass;

    private AndroidJavaObject mActivity;
    private AndroidJavaObject mWindow;

    /// <summary>
    /// When true, ShowVideoAd returns without calling Java, and AdPayCallback.SetCallback fires its
    /// callback at once with debugPayStr.
    /// </summary>
    internal bool isDebug = false;

    /// <summary>
    /// Written by Pay(int, string) and read by AdPayCallback in debug mode as the pay id.
    /// </summary>
    internal string debugPayStr = "";

    /// <summary>
    /// Gates CheckInVideoIconArea; ShowVideoIcon sets it, and HiddenVideoIcon and hideIconTemp
    /// clear it.
    /// </summary>
    bool isShowVideoIcon = false;

    /// <summary>
    /// Empty means no icon. Otherwise it holds the image name, or the gift base name after
    /// showGiftVideoIcon, which showGiftIconAfterHidden switches on.
    /// </summary>
    public string curIconName = "";

    public bool isShowPop = false;
    public bool isHomePage = false;

    /// video icon

    private string[] iconNamesSpecial = { "p1809", "p1808", "p1807", "p1806", "p1805" };
    /// <summary>
    /// The order within each list is the display sequence: the stored ads count for the gift is
    /// used as the index.
    /// </summary>
    private string[] iconNameAssault = { "p1804", "p1803", "p1802" };
    private string[] iconNameMachine = { "p1827" };
    private string[] iconNameSniper = { "p1830", "p1829", "p1828" };
    private string[] iconNameGhostSniper = { "p1817", "p1816", "p1815" };

    /// <summary>
    /// Popup variants; each one shares its PlayerPrefs counter with the non-popup list of the same
    /// base name, and the matching lists have equal lengths.
    /// </summary>
    private string[] iconNamesSpecial_pop = { "p1814", "p1813", "p1812", "p1811", "p1810" };
    private string[] iconNameMachine_pop = { "p1826" };
    private string[] iconNameSniper_pop = { "p1825", "p1824", "p1823" };
    private string[] iconNameGhostSniper_pop = { "p1822", "p1821", "p1820" };

    /// <summary>
    /// Shared geometry and animation flag for every non-popup gift icon.
    /// </summary>
    int WeaponX = 65;
    int WeaponY = 73;
    int WeaponW = 280;
    int WeaponH = 156;
    bool WeaponIsAni = true;


    /// <summary>
    /// Gets the instance.
    /// </summary>
    public static Evledex4Unity Instance
    {
        get
        {

            // Only the first access constructs the instance and runs Init, so that first call does
            // all the Java setup and creates two GameObjects.
            if (mInstance == null)
            {
                mInstance = new Evledex4Unity();
                mInstance.Init();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Init this instance.
    /// </summary>
    private void Init()
    {
        //Android
        if (mAndroidAdClass == null)
            mAndroidAdClass = new AndroidJavaClass(AndroidAdClassName);

        if (mAndroidPayClass == null)
            mAndroidPayClass = new AndroidJavaClass(AndroidPayClassName);

        if (mActivity == null)
        {
            // The using block disposes only the UnityPlayer class handle; the activity it returns
            // stays referenced in mActivity.
            using (AndroidJavaClass jc = new AndroidJavaClass(UnityPlayerName))
            {
                mActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

        // The ad class is initialized with the activity before the callback name is registered
        // further down in Init.
        if (mAndroidAdClass != null && mActivity != null)
            mAndroidAdClass.CallStatic("init", mActivity);

        if (mAndroidPayClass != null && mActivity != null)
            mAndroidPayClass.CallStatic("onCreate", mActivity);

        // The window is fetched once and kept for the life of the singleton.
        if (mWindow == null && mActivity != null)
            mWindow = mActivity.Call<AndroidJavaObject>("getWindow");

        //active video callback custom method
        GameObject mGameObject = new GameObject();
        mGameObject.name = "AdVedioCallBack";
        // The name is registered with Java before the component is added, so Java can address
        // messages to this object by name.
        SetHandleName(mGameObject.name);
        mGameObject.AddComponent<AdVedioCallBack>();

        //payback
        GameObject gameObj_Pay = new GameObject();
        gameObj_Pay.name = "PayCallback";
        // The pay class receives only the object name, with no activity, unlike the ad class in
        // SetHandleName.
        if (mAndroidPayClass != null)
            mAndroidPayClass.CallStatic("setHandleName", gameObj_Pay.name);
        // AdPayCallback's Awake sets its Instance and keeps this object across scene loads.
        gameObj_Pay.AddComponent<AdPayCallback>();

    }

    /// <summary>
    /// Sets the name of the handle.
    /// </summary>
    /// <param name="name">Name.</param>
    private void SetHandleName(string name)
    {
        // The ad class takes the activity together with the name.
        mAndroidAdClass.CallStatic("setHandleName", mActivity, name);
    }


    //Banner Api

    #region Banner API
    /// <summary>
    /// Shows the banner.
    /// </summary>
    /// <param name="position">Position.</param>
    public void ShowBanner(string position)
    {
    }

    /// <summary>
    /// Closes the banner.
    /// </summary>
    public void CloseBanner()
    {
        // Only logs; no Java call is made.
        Debug.Log("+++ Close banner For init");
    }

    #endregion


    #region Share API

    public void FbShare()
    {
        Debug.Log("+++ Share To Fb");
        mAndroidAdClass.CallStatic("shareFb", mActivity);
    }

    #endregion

    #region Full API

    /// <summary>
    /// Sets the ad free.
    /// </summary>
    public void SetAdFree()
    {
        Debug.Log("+++ Ads is free now");
        // Persists the flag that AndroidFullAd checks, so full-screen ads stay off across
        // sessions.
        PlayerPrefs.SetInt("IS_ADS_FREE", 1);
    }

    public void AndroidFullAd(string type)
    {
        //Remove Ad when bought Noad product
        if (PlayerPrefs.GetInt("IS_ADS_FREE", 0) == 1)
        {
            // Ad-free players get no full ad and no Java call.
            Debug.Log("+++ FullAd: " + type + " is Free");
            return;
        }

        Debug.Log("+++ ShowFullScreenAd: " + type);
        mAndroidAdClass.CallStatic("showFullAd", mActivity, type);
    }

    /// <summary>
    /// Shows the full screen ad.
    /// </summary>
    public void ShowFullScreenAd(string type)
    {
        // This goes through AdVedioCallBack.showDelayFull rather than calling AndroidFullAd
        // directly.
        AdVedioCallBack.Instance.showDelayFull(type);
    }
    #endregion

    #region Video

    /// <summary>
    /// Shows the video ad.
    /// </summary>
    public void ShowVideoAd(string type)
    {
        if (isDebug)
        {
            // In debug mode nothing is shown, and Java gets no request.
            Debug.Log("+++ [Debug]ShowVideoAd");
            return;
        }
        Debug.Log("+++ ShowVideoAd: " + type);
        mAndroidAdClass.CallStatic("showVideo", mActivity, type);
    }

    #endregion


    #region OtherMethod
    /// <summary>
    /// Exits the game.
    /// </summary>
    public void ExitGame()
    {
        // Unlike most methods here, this one checks the Java class for null first.
        if (mAndroidAdClass != null)
        {
            Debug.Log("+++ ExitGame: ");
            mAndroidAdClass.CallStatic("showExitDialog", mActivity, "Are you sure exit game?");
        }
    }


    /// <summary>
    /// Pay the specified payid.
    /// </summary>
    public void Pay(int payid)
    {
        if (mAndroidPayClass != null)
        {
            Debug.Log("+++ pay id: " + payid);
            mAndroidPayClass.CallStatic("doCharge", payid);
        }
    }

    public void Pay(int payid, string payStr)
    {
        if (mAndroidPayClass != null)
        {
            Debug.Log("+++ pay id: " + payid);
            // Stored so the debug path in AdPayCallback.SetCallback can replay this string as the
            // pay id.
            debugPayStr = payStr;
            mAndroidPayClass.CallStatic("doCharge", payid, payStr);
        }
    }

    /// <summary>
    /// Shows the toast.
    /// </summary>
    /// <param name="s">S.</param>
    public void ShowToast(string s)
    {
        Debug.Log("+++Show Tosat：" + s);
        mAndroidAdClass.CallStatic("toast", s);
    }

    public long getFakeServerTime()
    {
        DateTime dt = new DateTime(1970, 1, 1);
        // Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds since 1970-01-01 by the
        // local clock; one day after that date gives 86400.
        return (DateTime.Now - dt).Ticks / 10000000;
    }

    /// <summary>
    /// Toast the specified msg.
    /// </summary>
    public void Toast(string msg)
    {
        Debug.Log("+++ Show Toast:" + msg);
        // This calls the Java showAlertDialog method, while ShowToast calls the toast method.
        mAndroidAdClass.CallStatic("showAlertDialog", msg);
    }

    public void ShowVideoRewardDlg(int gold)
    {
        string msg = string.Format("Congratulations! Get a double rewards, Gold: {0}", gold);
        Toast(msg);
    }

    #endregion



    #region Video Icon
    /// <summary>
    /// Shows the video icon.
    /// </summary>
    /// <param name="imgName">Image name.</param>
    /// <param name="position">Position.</param>
    /// <param name="h">height</param>
    /// <param name="w">width.</param>
    /// <param name="animation">If set to <c>true</c> animation.</param>
    public void ShowVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
    {
        Debug.Log("+++ ShowVideoIcon : " + imgName);
        // This is a substring match anywhere in the name. Of the names in the icon lists, it is
        // true only for the _pop ones: "p1810" contains "10", but "p1809" and "p1801" match
        // nothing.
        if (imgName.Contains("10") || imgName.Contains("11") || imgName.Contains("12") || imgName.Contains("13") || imgName.Contains("14") || imgName.Contains("20") || imgName.Contains("21") || imgName.Contains("22") || imgName.Contains("26") || imgName.Contains("23") || imgName.Contains("24") || imgName.Contains("25"))
            isShowPop = true;
        else
            isShowPop = false;
        isShowVideoIcon = true;
        // Gift icons overwrite this with their base name right after this call.
        curIconName = imgName;

        // The position code, rectangle and animation flag are passed to Java unchanged.
        mAndroidAdClass.CallStatic("showVideoIcon", imgName, position, x, y, w, h, animation);
    }

    /// <summary>
    /// Hiddens the video icon.
    /// </summary>
    public void HiddenVideoIcon()
    {

        Debug.Log("+++ HiddenVideoIcon");
        // Clears all the icon state, unlike hideIconTemp, which keeps curIconName so the icon can
        // be restored.
        isShowVideoIcon = false;
        curIconName = "";
        isShowPop = false;
        mAndroidAdClass.CallStatic("hiddenVideoIcon");
    }

    /// <summary>
    /// Shows the video icon.
    /// get last return doubel golds single time code, 
    /// </summary>
    public void ShowVideoIcon()
    {
        // Default double-reward icon at position "14".
        ShowVideoIcon("doublereward_icon", "14", 70, 30, 226, 165, true);
    }

    /// <summary>
    /// Checks the in video icon area.
    /// </summary>
    /// <returns><c>true</c>, if in video icon area was checked, <c>false</c> otherwise.</returns>
    public bool CheckInVideoIconArea()
    {
        // Only the first touch counts. The result is true only when an icon is shown, that touch
        // has just begun, and Java reports a hit at its screen position.
        if (isShowVideoIcon)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    float x = Input.GetTouch(0).position.x;
                    float y = Input.GetTouch(0).position.y;
                    bool flag = mAndroidAdClass.CallStatic<bool>("checkVideoIconClick", x, y);
                    Debug.Log("+++ CheckInVideoIconArea : x: " + x + " y: " + y + "flag: " + flag);
                    return flag;
                }


            }
            return false;
        }
        return false;
    }

    public bool CheckInNotVideoIconArea()
    {
        // Keyed on curIconName rather than isShowVideoIcon, so after hideIconTemp it still asks
        // Java. With no icon the result is true; with no newly begun touch it is false.
        if (curIconName == "")
        {
            return true;
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                float x = Input.GetTouch(0).position.x;
                float y = Input.GetTouch(0).position.y;
                bool flag = mAndroidAdClass.CallStatic<bool>("checkVideoIconClick", x, y);
                Debug.Log("+++ CheckInVideoIconArea : x: " + x + " y: " + y + "flag: " + flag);
                if (!flag)
                    Debug.Log("+++ No click!!! : " + curIconName + " | " + isShowPop);
                // Returns the negation of the Java hit test.
                return !flag;
            }
        }
        return false;
    }
    #endregion

    #region GetFirstGetArms
    /// <summary>
    /// Logs the text and returns it unchanged.
    /// </summary>
    /// <returns>The text.</returns>
    /// <param name="stringIn">String in.</param>
    public string dealText(string stringIn)
    {

        Debug.Log("+++ StringIn== " + stringIn + " ---StringOut== " + stringIn);
        // Returns the input unchanged.
        return stringIn;
    }

    /// <summary>
    /// prints childs name of game object 'go'
    /// </summary>
    /// <param name="go">Go.</param>
    public void LogGOsChildsName(GameObject go)
    {
        // GetComponentsInChildren includes go's own Transform and, by default, only active
        // descendants.
        Transform[] trans = go.GetComponentsInChildren<Transform>();
        string output = "+++ GameObject " + go.name + " has childs as follow: ";
        foreach (Transform c in trans)
        {
            output += "\n" + c.name;
        }
        Debug.Log(output);
    }

    public void HideChildeByName(GameObject go, string[] names)
    {
        Transform[] trans = go.GetComponentsInChildren<Transform>();
        string output = "+++ GameObject " + go.name + " has childs as follow: ";
        foreach (Transform c in trans)
        {
            for (int i=0; i<names.Length;i++)
            {
                // A Transform is deactivated when its name equals any entry in names; the root
                // itself can match. Every name visited is still logged.
                if (names[i] == c.name)
                {
                    c.gameObject.SetActive(false);
                    Debug.Log("+++ child [" + c.name + "] has been deactivated");
                }
            }
            output += "\n" + c.name;
        }
        Debug.Log(output);
    }

    /// <summary>
    /// prints components' name of game object 'go'
    /// </summary>
    /// <param name="go">Go.</param>
    public void LogComponetsName(GameObject go)
    {
        Component[] coms = go.GetComponents<Component>();
        string output = "+++ GameObject " + go.name + " has components as follow: ";
        foreach (Component c in coms)
        {
            // Logs each component's runtime type name.
            output += "\n" + c.GetType();
        }
        Debug.Log(output);
    }

    public void plusLog(System.Object obj)
    {
        Debug.Log("+++ " + obj);
    }



    public void showGiftVideoIcon(string baseName, string[] iconNames, bool isGiftOwned, int x, int y, int w, int h, bool isAni)
    {
        // Every gift icon uses position code "19".
        string position = "19";

        //already own
        if (isGiftOwned)
        {
            // Setting the counter to the list length means no index matches below, so nothing is
            // shown. For the three-name assault list the counter becomes 3, indices 0 to 2 do not
            // match, and curIconName is left unchanged.
            PlayerPrefs.SetInt("ADS_COUNT_" + baseName, iconNames.Length);
        }
        //not own
        int adsCount = PlayerPrefs.GetInt("ADS_COUNT_" + baseName, 0);

        for (int i=0; i<iconNames.Length;i++)
        {
            if (adsCount == i)
            {
                ShowVideoIcon(iconNames[i], position, x,y, w, h, isAni);
                // Replaces the image name with the base name so showGiftIconAfterHidden can
                // re-route; isShowPop still reflects the image name.
                curIconName = baseName;
            }

        }


    }

    private bool CheckGunOwned(int gunId)
    {

        // Linear scan: the gun counts as owned if any configGunCraf record has this detail_id.
        for (int i=0; i < ConfigManager.configGunCraf.records.Count; i++)
        {
            if (ConfigManager.configGunCraf.records[i].detail_id == gunId)
                return true;
        }
        return false;
    }

    public void showAddCashIcon()
    {
        ShowVideoIcon("p1801", "18", 80,28,258,106, true);
    }

    public void showX4RewardIcon()
    {
        ShowVideoIcon("p1831", "14", 50, 50, 896,521, false);
    }

    public void showGiftSpecialIcon()
    {
        // The number is the gun id passed to CheckGunOwned; the popup variant below uses the same
        // id and counter.
        showGiftVideoIcon("GiftSpecialIcon", iconNamesSpecial, CheckGunOwned(28), WeaponX, WeaponY, WeaponW, WeaponH, WeaponIsAni);
    }

    public void showGiftSpecialIcon2()
    {
        showGiftVideoIcon("GiftSpecialIcon", iconNamesSpecial_pop, CheckGunOwned(28), 50, 50, 663, 327, false);
    }

    public void showGiftAssultIcon()
    {
        showGiftVideoIcon("GiftAssultIcon", iconNameAssault, CheckGunOwned(2), WeaponX, WeaponY, WeaponW, WeaponH, WeaponIsAni);
    }

    public void showGiftGhostSniperIcon()
    {
        showGiftVideoIcon("GiftGhostSniperIcon", iconNameGhostSniper, CheckGunOwned(21), WeaponX, WeaponY, WeaponW, WeaponH, WeaponIsAni);
    }

    public void showGiftGhostSniperIcon2()
    {
        showGiftVideoIcon("GiftGhostSniperIcon", iconNameGhostSniper_pop, CheckGunOwned(21), 50, 50, 663, 327, false);
    }

    public void showGiftMachineIcon()
    {
        showGiftVideoIcon("GiftMachineIcon", iconNameMachine, CheckGunOwned(9), WeaponX, WeaponY, WeaponW, WeaponH, WeaponIsAni);
    }

    public void showGiftMachineIcon2()
    {
        showGiftVideoIcon("GiftMachineIcon", iconNameMachine_pop, CheckGunOwned(9), 50, 50, 663, 327, false);
    }

    public void showGiftSniperIcon()
    {
        showGiftVideoIcon("GiftSniperIcon", iconNameSniper, CheckGunOwned(13), WeaponX, WeaponY, WeaponW, WeaponH, WeaponIsAni);
    }

    public void showGiftSniperIcon2()
    {
        showGiftVideoIcon("GiftSniperIcon", iconNameSniper_pop, CheckGunOwned(13), 50, 50, 663, 327, false);
    }

    public void ShowHomeGetGunIcon()
    {
        // Each unowned gun's popup icon is requested in turn. Each request overwrites curIconName,
        // so it ends as the base name of the last icon actually shown.
        if (AdVedioCallBack.Instance.isCanShowPop)
        {
            if (!CheckGunOwned(13))
                showGiftSniperIcon2();

            if (!CheckGunOwned(28))
                showGiftSpecialIcon2();

            if (!CheckGunOwned(21))
                showGiftGhostSniperIcon2();

            if (!CheckGunOwned(9))
                showGiftMachineIcon2();
        }
    }
    #endregion


    //临时隐藏
    public void hideIconTemp()
    {
        // Keeps curIconName and isShowPop so showGiftIconAfterHidden can bring the icon back.
        isShowVideoIcon = false;
        mAndroidAdClass.CallStatic("hiddenVideoIcon");
    }

    //再次显示
    public void showGiftIconAfterHidden()
    {
        Debug.Log("+++ showGiftIconAfterHidden");
        // Gift base names re-show the non-popup variant, even if the popup list was shown. "p1801"
        // restores the add-cash icon. Anything else, such as "doublereward_icon", "p1831" or "",
        // hides the icon completely.
        switch (curIconName)
        {
            case "GiftSpecialIcon":
                showGiftSpecialIcon();
                break;
            case "GiftAssultIcon":
                showGiftAssultIcon();
                break;
            case "GiftMachineIcon":
                showGiftMachineIcon();
                break;

            case "GiftSniperIcon":
                showGiftSniperIcon();
                break;
            case "GiftGhostSniperIcon":
                showGiftGhostSniperIcon();
                break;
            case "p1801":
                showAddCashIcon();
                break;
            default:
                HiddenVideoIcon();
                break;
        }
    }

    public void showlackCashDialog()
    {
        DialogIndex index = DialogIndex.MsgDialog;
        MsgDialogParam param = new MsgDialogParam();
        param.msg = "Watch a video to get 1000 cash";
        param.cb = (() =>
        {
            // The video is requested before the reward callback is set, both inside the dialog's
            // confirm callback.
            Evledex4Unity.Instance.ShowVideoAd("18");
            AdVedioCallBack.Instance.SetCallback(() => {
                // Grants 1000 through the first AddMoney argument, then refreshes the profile UI.
                SingletonMono<DataManager>.instance.AddMoney(1000); 
                SingletonMono<MainUIControl>.instance.playerProfileUI.LoadData();
            });
        });
        DialogManager.Show(index, param);
        //初始跳出迷弹 课金不足，立即观看视频获得1000金币
    }

    public void showlackGoldDialog()
    {
        DialogIndex index = DialogIndex.MsgDialog;
        MsgDialogParam param = new MsgDialogParam();
        param.msg = "Watch a video to get 10 golds";
        param.cb = (() =>
        {
            Evledex4Unity.Instance.ShowVideoAd("18");
            AdVedioCallBack.Instance.SetCallback(() => {
                // Passes 0 as the first argument and 10 as the second, the gold amount named in
                // the message.
                SingletonMono<DataManager>.instance.AddMoney(0,10); 
                SingletonMono<MainUIControl>.instance.playerProfileUI.LoadData();
            });
        });
        DialogManager.Show(index, param);
    }
}
