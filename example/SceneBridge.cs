/*
 * Adds the manager objects, a main UI holding the profile bar with its money and gold texts and an
 * open shop view, and a dialog manager with its message text. The other parts of Scene build on
 * these: the tower part reaches the main UI through its singleton and the shop view by its child
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>The start, the data, the profile bar, the dialog and an open shop.</summary>
    static partial void BuildBridge()
    {
        new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("DataManager").AddComponent<DataManager>();
        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("UnityAdsManager").AddComponent<UnityAdsManager>();

        var profile = new GameObject("PlayerProfileUI").AddComponent<PlayerProfileUI>();
        profile.textMoney = Child<Text>(profile.transform, "TextMoney");
        profile.textGold = Child<Text>(profile.transform, "TextGold");
        var main = new GameObject("MainUIControl").AddComponent<MainUIControl>();
        profile.transform.SetParent(main.transform);
        main.playerProfileUI = profile;

        var dialogs = new GameObject("DialogManager").AddComponent<DialogManager>();
        dialogs.textMessage = Child<Text>(dialogs.transform, "TextMessage");

        // The shop view is parented under the main UI with the name "ShopView", which BuildTower
        // looks up by that exact name.
        new GameObject("ShopView").AddComponent<ShopView>().transform.SetParent(main.transform);
    }

    /// <summary>A child object of the parent holding one component.</summary>
    public static T Child<T>(Transform parent, string name) where T : Component
    {
        var go = new GameObject(name);
        // Passing false keeps the child's local position, rotation and scale rather than its world
        // values, so a child starts at its parent's origin.
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }
}
