/*
 * Builds the tower view under the main UI, with its title, progress bar, item list, three buttons
 * and three reward items, then closes it. It also gives the main UI its views, with the shop
 * current, plus a loading control, and it adds a 3D UI with a deals view. BuildBridge must have
 * run first, because the main UI comes from its singleton and the shop from a child name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>The tower view (closed), the loading view and the 3D deals scene.</summary>
    static partial void BuildTower()
    {
        var main = SingletonMono<MainUIControl>.instance;
        var tower = Child<TowerView>(main.transform, "TowerView");
        tower.nameTower = Child<Text>(tower.transform, "NameTower");
        tower.transProgess = Child<RectTransform>(tower.transform, "Progress");
        tower.transListItems = Child<RectTransform>(tower.transform, "ListItems");
        tower.btnFight = new GameObject("BtnFight");
        tower.btnClaim = new GameObject("BtnClaim");
        tower.ignore = new GameObject("Ignore");
        foreach (var button in new[] { tower.btnFight, tower.btnClaim, tower.ignore })
        {
            button.transform.SetParent(tower.transform, false);
        }
        tower.lsItem = new List<ItemReward>();
        // Each of the three reward items uses its own text's object as its content.
        for (int i = 0; i < 3; i++)
        {
            var item = Child<ItemReward>(tower.transListItems, "Item" + i);
            item.textReward = Child<Text>(item.transform, "Text");
            item.content = item.textReward.gameObject;
            tower.lsItem.Add(item);
        }
        // The tower is hidden only after it is fully wired, so it starts closed while the shop
        // stays the current view.
        tower.gameObject.SetActive(false);

        var shop = main.transform.Find("ShopView").GetComponent<ShopView>();
        main.views = new List<View> { shop, tower };
        main.currentView = shop;
        main.loadingControll = Child<LoadingControl>(main.transform, "LoadingControl");
        main.loadingControll.loadView = new GameObject("LoadView");
        main.loadingControll.loadView.transform.SetParent(main.loadingControll.transform, false);

        var ui3D = new GameObject("UI3DControl").AddComponent<UI3DControl>();
        ui3D.dealsView = new GameObject("DealsView");
        ui3D.dealsView.transform.SetParent(ui3D.transform, false);
    }
}
