/*
 * Declares shared game enums for character state, views, dialogs, mission types, downloads,
 * impacts, drones, body hits, cover, ads and attack types. Members given explicit numbers keep
 * those values even if the members are reordered.
 */
using UnityEngine;

public enum CharacterState
{
    /// <summary>
    /// Values start at 1, so a zero CharacterState matches no member.
    /// </summary>
    Dead = 1, Attack = 2, Cover = 3, Away = 4,
}

public enum ViewIndex
{
    /// <summary>
    /// None is -1 and EmptyView is 0; 14 is skipped, so Mission3DView is 15.
    /// </summary>
    None = -1,
    EmptyView = 0,
    LoadDataView = 1,
    HomeView = 2,
    CampaignView = 3,
    BriefingView = 4,
    ShopView = 5,
    SquadView = 6,
    GunUpgradeView = 7,
    DealsView = 8,
    SquadTrainView = 9,
    TestMissionView = 10,
    OpenCheatView = 11,
    GunCrafView = 12,
    MainRewardView = 13,
    Mission3DView = 15,
    ShopMenuView = 16,
    DealMenuView = 17,
    ArmorView = 18,
    TournamentView = 19,
    TowerView = 20,
}

public enum TypeMission
{
    NORMAL = 0,
    ZOMBIE = 1,
    SNIPER = 2,
    TOWER = 3,
}

public enum DownloadStatus
{
    /// <summary>
    /// With no explicit values, Notyet is 0 and Failed is 4.
    /// </summary>
    Notyet, Queuing, Downloading, Succeeded, Failed
}

public enum ImpactType
{
    IMPACT_METAL,
    IMPACT_DIRT,
    IMPACT_ENEMY,
    IMPACT_ENEMY_OBJECT,
}

/// <summary>
/// Values start at 1, so zero is not a named drone type.
/// </summary>
public enum DroneType {
    Squad = 1,
    Player = 2,
}

public enum TypeBodyHit {
    NORMAL,
    HEAD,
    LEFT_UP,
    RIGHT_UP,
    LEFT_DOWN,
    RIGHT_DOWN,
    UP,
    DOWN,
    MIDDLE
}

public enum DialogIndex
{
    /// <summary>
    /// None is -1 and EmptyDialog is 0; the other dialogs run from 1 to 37 with no gaps.
    /// </summary>
    None = -1, EmptyDialog = 0, ChangeGunDialog = 1, UnlockGunDialog = 2, DailyLoginDialog = 3,
    DailyQuestDialog = 4, UpgradeGunDialog = 5, BuyGoldDialog = 6, SettingDialog = 7, ExitGameDialog = 8,
    RewardDialog = 9, PauseDialog = 10, MsgDialog = 11, AchievementDialog = 12, OneTimeDealDialog = 13,
    OneDayDealDialog = 14, DaySaleOffDialog = 15, MissionHelp = 16, BuyEnergyDialog = 17, BuyBoostItemDialog = 18,
    UnlockBossDialog = 19, EndEventDialog = 20, StageClearDialog = 21, BuyItemInGameDialog = 22, FirstBuyGoldDialog = 23,
    FacebookDialog = 24, BuyArmorInGameDialog = 25, OfflineDialog = 26, PowerWarningDialog = 27, RatingDialog = 28, 
    QuestionDialog = 29, SettingIOSDialog = 30, MoreGamesDialog = 31, CheckVersionDialog = 32, NoDataDialog = 33, 
    UnlockZombieModeDialog = 34, NoelDialog = 35, Mission3DInfo = 36, UnlockTowerModeDialog = 37
}

public enum TypeCoverEnemy 
{
    NONE_COVER_LOW = 0,
    NONE_COVER_HIGHT = 1,
    COVER_LOW = 2,
    COVER_HLEFT = 3,
    COVER_HRIGHT = 4
}

public enum TypeAds
{
    UnityADS = 1,
    ADMod = 2,
}

public enum TypeAttckMachineFire
{
    UPRPG = 1,
    RPG = 2,
    FIRE = 3,
}

public enum TypeZombie
{
    /// <summary>
    /// This is the only member, and its value is 1.
    /// </summary>
    ZOMBIE_NORMAL = 1,
}
