/*
 * Opens the tower screen through MainUIControl.ShowView with the saved tower progress set first,
 * then checks text, which named objects are active and the progress marker's height as time
 * advances. Tower, View and Active re-read the scene on every access, so they also see objects the
 * view switches on or off. Fight and claim are called directly on the view. Their results are read
 * back from DataManager's player data, GameManager and DialogManager.
 */
using UnityEngine;
using Xunit;

public class TowerTests : World
{
    static TowerData Tower { get { return SingletonMono<DataManager>.instance.playerData.towerData; } }
    static TowerView View { get { return EngineHost.FindAny("TowerView").GetComponent<TowerView>(); } }
    static bool Active(string name) { return EngineHost.FindAny(name).activeSelf; }
    /// <summary>
    /// Settled values seen in these tests: -206 at mission index 1, -112 at index 2, -300 + 94 * 4
    /// at index 5, and -300 for a freshly entered tower.
    /// </summary>
    static float MarkerY { get { return View.transProgess.localPosition.y; } }

    static void Open(ViewParams param = null)
    {
        SingletonMono<MainUIControl>.instance.ShowView(ViewIndex.TowerView, param);
    }

    [Fact]
    public void OpeningShowsTheTowerThenRewardsOneByOneThenFight()
    {
        // With index 2 the title and the Ignore and deals panels show at once. Rewards wait about
        // 1.5 s, until the marker is at -112 and items 0 and 1 exist with hidden contents. Item
        // 0's content shows by 1.9 s, then item 1's with the fight button by 2.3 s.
        Tower.indexMission = 2;
        Open();
        Assert.Equal("Tower 1", View.nameTower.text);
        Assert.True(Active("Ignore") && Active("DealsView"));
        Assert.False(Active("LoadView") || Active("BtnFight") || Active("BtnClaim"));
        EngineHost.Run(1.4f);
        Assert.False(Active("Item0"));
        EngineHost.Run(0.2f);
        Assert.Equal(-112f, MarkerY, 2);
        Assert.True(Active("Item0") && Active("Item1"));
        Assert.Equal("Item 101 x1", View.lsItem[1].textReward.text);
        Assert.False(View.lsItem[0].content.activeSelf);
        EngineHost.Run(0.3f);
        Assert.True(View.lsItem[0].content.activeSelf);
        Assert.False(View.lsItem[1].content.activeSelf);
        EngineHost.Run(0.4f);
        Assert.True(View.lsItem[1].content.activeSelf && Active("BtnFight"));
        Assert.False(Active("Ignore") || Active("ShopView"));
    }

    [Fact]
    public void FightSetsTheCurrentMissionAndShowsItsInfo()
    {
        // Tower 2, mission 3 resolves to mission record 9, whose enemy level is also 9. OnPlay
        // runs right after Open, without waiting for the reveal, and still opens the 3D mission
        // info dialog.
        Tower.idTower = 2;
        Tower.indexMission = 3;
        Open();
        View.OnPlay();
        Assert.Equal(9, SingletonMono<GameManager>.instance.currentMissionRecord.id);
        Assert.Equal(9, SingletonMono<GameManager>.instance.currentMissionRecord.level_enemy);
        Assert.Equal(DialogIndex.Mission3DInfo, SingletonMono<DialogManager>.instance.currentDialog);
    }

    [Fact]
    public void ClaimGrantsTheLastMissionsRewardsAndMovesToTheNextTower()
    {
        // At index 5 the reveal ends with the claim button instead of fight. Claiming credits 1000
        // money, 5 gold and one item 102, and refreshes the profile money text. It also sets
        // idTower and countTower to 2 and resets the mission index; one more step puts the marker
        // back at -300.
        Tower.indexMission = 5;
        Open();
        EngineHost.Run(3.5f);
        Assert.Equal(-300 + 94 * 4, MarkerY, 2);
        Assert.True(Active("BtnClaim"));
        Assert.False(Active("BtnFight"));
        View.OnClaim();
        var player = SingletonMono<DataManager>.instance.playerData;
        Assert.Equal(1000, player.money);
        Assert.Equal(5, player.gold);
        Assert.Equal(1, player.items[102]);
        Assert.Equal("1000", SingletonMono<MainUIControl>.instance.playerProfileUI.textMoney.text);
        Assert.Equal(2, Tower.idTower);
        Assert.Equal(2, Tower.countTower);
        Assert.Equal(0, Tower.indexMission);
        Assert.Equal("Tower 2", View.nameTower.text);
        EngineHost.Step();
        Assert.Equal(-300f, MarkerY, 2);
        Assert.True(Active("BtnFight") && Active("Item0"));
        Assert.False(Active("BtnClaim") || Active("Ignore"));
    }

    [Fact]
    public void ClaimOnTheLastTowerPicksOneOfTheLastThree()
    {
        // Claiming on tower 3 at index 5 grants one item 104.
        Tower.idTower = 3;
        Tower.indexMission = 5;
        Open();
        View.OnClaim();
        Assert.Equal(1, SingletonMono<DataManager>.instance.playerData.items[104]);
    }

    [Fact]
    public void TowerViewParamKeepsTheMarkerAndWaitsLonger()
    {
        // Reopening with a TowerViewParam leaves the marker at the previous -206 through 0.9 s. By
        // 1.5 s it is partway toward index 2's -112.
        Tower.indexMission = 1;
        Open();
        EngineHost.Run(2);
        Assert.Equal(-206f, MarkerY, 2);
        Tower.indexMission = 2;
        Open(new TowerViewParam());
        EngineHost.Run(0.9f);
        Assert.Equal(-206f, MarkerY, 2);
        EngineHost.Run(0.6f);
        Assert.True(MarkerY > -206f && MarkerY < -112f);
    }

    [Fact]
    public void WalkingOutStopsTheRewardReveal()
    {
        // Switching to the shop shows the loading view at once and hides the tower and deals views
        // one step later. Even with the tower view forced active again, no reward item appears
        // within 2 s, so leaving stops the reveal.
        Open();
        SingletonMono<MainUIControl>.instance.ShowView(ViewIndex.ShopView);
        Assert.True(Active("LoadView"));
        EngineHost.Step();
        Assert.False(Active("TowerView") || Active("DealsView"));
        View.gameObject.SetActive(true);
        EngineHost.Run(2);
        Assert.False(Active("Item0"));
    }
}
