/*
 * Shows the player's current tower: a marker climbs to the current mission step, that mission's
 * rewards appear one by one, and then the Fight or Claim button is revealed. Setup reads tower
 * progress from DataManager and mission data from ConfigManager, and runs the sequence with
 * DOTween, timing the buttons to appear after the last reward. OnClaim grants the last mission's
 * rewards, moves to a new tower at mission 0, and replays a shorter sequence. The walk-in and
 * walk-out hooks switch other UI on and off, and WalkedOut kills the marker tween.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TowerView : View
{
    public Text nameTower;
    public RectTransform transProgess;
    public RectTransform transListItems;
    /// <summary>
    /// ignore stays active while each sequence plays and is hidden when the buttons appear.
    /// </summary>
    public GameObject btnFight, btnClaim, ignore;

    private ConfigMissionRecord missionRecord;
    private DataMissionTower data;
    private ConfigTowerRecord configTowerRecord;
    private Tweener tweenProgress;
    /// <summary>
    /// Reward slots filled in order; there must be at least as many slots as the mission has
    /// rewards.
    /// </summary>
    public List<ItemReward> lsItem;
    /// <summary>
    /// Seconds before the marker moves: 0.5 by default, 1 when Setup receives a TowerViewParam.
    /// </summary>
    private float tiemDelay;
    /// <summary>
    /// Step shown, 0 to 4: the mission index, with index 5 clamped to 4. It selects both the
    /// mission data and the marker height.
    /// </summary>
    private int offset;

    public override void Setup(ViewParams viewParams)
    {
        tiemDelay = 0.5f;
        // Index 5 still shows the top step, 4, but later reveals Claim instead of Fight.
        if (SingletonMono<DataManager>.instance.playerData.towerData.indexMission == 5)
        {
            offset = 4;
        }
        else
        {
            offset = SingletonMono<DataManager>.instance.playerData.towerData.indexMission;
        }
        configTowerRecord = ConfigManager.configTower.GetRecord(SingletonMono<DataManager>.instance.playerData.towerData.idTower);
        nameTower.text = "Tower " + SingletonMono<DataManager>.instance.playerData.towerData.countTower;
        data = configTowerRecord.GetListMission()[offset];
        missionRecord = ConfigManager.configMissionTower.GetRecord(data.idMission);
        TowerViewParam towerViewParam = viewParams as TowerViewParam;
        if (towerViewParam != null)
        {
            tiemDelay = 1f;
        }
        else
        {
            // Without a param the marker restarts from the bottom step, so the climb animates from
            // step 0; with a param it continues from where it stands.
            transProgess.localPosition = new Vector3(-57f, -300f, 0f);
        }
        ignore.SetActive(true);
        foreach (var item in lsItem)
        {
            item.gameObject.SetActive(false);
        }
        int count = 0;
        // Height is -300 plus 94 per step, reached in 0.5 s per step: offset 3 goes to y = -18 in
        // 1.5 s, and offset 0 is an instant move. Rewards appear only after the marker arrives,
        // each delayed 0.3 s more than the previous one, starting at 0.3 s.
        tweenProgress = transProgess.DOLocalMove(new Vector3(-57f, (-300 + 94 * offset), 0f), 0.5f*offset).OnComplete(()=> {
            foreach (var item in data.dicRewards)
            {
                lsItem[count].gameObject.SetActive(true);
                RewardDialogParam param = new RewardDialogParam();
                param.rewardid = item.Key;
                param.number = item.Value;
                lsItem[count].SettupTowerMission(param, 0.3f * count + 0.3f);
                count++;
            }
        }).SetDelay(tiemDelay);
        float timeX = 0;
        btnFight.SetActive(false);
        btnClaim.SetActive(false);
        // Tweens a throwaway float only to use DOTween as a timer for revealing the buttons once
        // the marker has moved and the last reward has appeared.
        DOTween.To(() =>
        {
            return timeX;
        }, (x) =>
        {
            timeX = x;
        }, 0.05F, 0.05f).OnComplete(() =>
        {
            // Same index-5 test as at the start of Setup: the top step offers Claim, and every
            // other step offers Fight.
            if (SingletonMono<DataManager>.instance.playerData.towerData.indexMission == 5)
            {
                btnFight.SetActive(false);
                btnClaim.SetActive(true);
            }
            else
            {
                btnFight.SetActive(true);
                btnClaim.SetActive(false);
            }
            ignore.SetActive(false);
        }).SetDelay(tiemDelay + 0.5f * offset + 0.3f * data.dicRewards.Count);
        SingletonMono<MainUIControl>.instance.playerProfileUI.LoadData();
        base.Setup(viewParams);
    }

    /// <summary>
    /// Shows the deals view and calls ShowLoadView(false) before the base walk-in; WalkOut calls
    /// ShowLoadView(true).
    /// </summary>
    public override bool PreWalkIn()
    {
       
        SingletonMono<UI3DControl>.instance.ShowDealsView();
        SingletonMono<MainUIControl>.instance.loadingControll.ShowLoadView(false);
        return base.PreWalkIn();
    }

    public override float WalkOut()
    {
        SingletonMono<MainUIControl>.instance.loadingControll.ShowLoadView(true);
        return base.WalkOut();
    }

    /// <summary>
    /// Kill(false) stops the marker without firing its completion callback, so rewards are not
    /// revealed after the view has left.
    /// </summary>
    public override void WalkedOut()
    {
        if (tweenProgress != null)
        {
            tweenProgress.Kill(false);
        }
        SingletonMono<UI3DControl>.instance.Hide();
    }


    public void OnClose()
    {
    }

    /// <summary>
    /// Stores this view's mission record on GameManager, then opens the mission info dialog.
    /// </summary>
    public void OnPlay()
    {
        SingletonMono<GameManager>.instance.currentMissionRecord = missionRecord;
        DialogManager.Show(DialogIndex.Mission3DInfo);
    }

    public void OnClaim()
    {
        // Rewards come from the mission before indexMission; at index 5 that is mission 4, the one
        // on screen.
        data = configTowerRecord.GetListMission()[(SingletonMono<DataManager>.instance.playerData.towerData.indexMission - 1)];
        foreach (var item in data.dicRewards)
        {
            // Key -2 goes to AddMoney's second argument and -1 to its first; any other key is an
            // item id with its count.
            if (item.Key == -2)
                SingletonMono<DataManager>.instance.AddMoney(0, item.Value);
            else if (item.Key == -1)
            {
                SingletonMono<DataManager>.instance.AddMoney(item.Value, 0);
            }
            else
            {
                SingletonMono<DataManager>.instance.AddItem(item.Key, item.Value);
            }
        }
        SingletonMono<DataManager>.instance.playerData.towerData.countTower += 1;
        SingletonMono<DataManager>.instance.playerData.towerData.indexMission = 0;
        // Ids advance by one until the last record's id is reached. After that, one of the last
        // three records is picked at random each time; int Random.Range excludes its maximum, so
        // 10 records give index 7, 8 or 9, and at least three records are needed.
        if (SingletonMono<DataManager>.instance.playerData.towerData.idTower != ConfigManager.configTower.records[ConfigManager.configTower.records.Count-1].id)
        {
            SingletonMono<DataManager>.instance.playerData.towerData.idTower += 1;

        }
        else
        {
            SingletonMono<DataManager>.instance.playerData.towerData.idTower = ConfigManager.configTower.records[UnityEngine.Random.Range(ConfigManager.configTower.records.Count-3, ConfigManager.configTower.records.Count)].id;
        }
        // Reloads the same fields Setup loads, now for mission 0.
        configTowerRecord = ConfigManager.configTower.GetRecord(SingletonMono<DataManager>.instance.playerData.towerData.idTower);
        nameTower.text = "Tower " + SingletonMono<DataManager>.instance.playerData.towerData.countTower;
        data = configTowerRecord.GetListMission()[SingletonMono<DataManager>.instance.playerData.towerData.indexMission];
        missionRecord = ConfigManager.configMissionTower.GetRecord(data.idMission);
        foreach (var item in lsItem)
        {
            item.gameObject.SetActive(false);
        }
        if (SingletonMono<DataManager>.instance.playerData.towerData.indexMission == 5)
        {
            offset = 4;
        }
        else
        {
            offset = SingletonMono<DataManager>.instance.playerData.towerData.indexMission;
        }
        ignore.SetActive(true);
        // The opening tween may still be running; killed, it cannot move the marker back. offset
        // is 0 after the reset, so the marker snaps to the bottom step.
        tweenProgress.Kill(false);
        // Unlike Setup, this completion callback shows Fight itself, with no delay or separate
        // timer.
        tweenProgress = transProgess.DOLocalMove(new Vector3(-57f, (-300 + 94 * offset), 0f), 0.5f * offset).OnComplete(() => {
            int count = 0;
            foreach (var item in data.dicRewards)
            {
                lsItem[count].gameObject.SetActive(true);
                RewardDialogParam param = new RewardDialogParam();
                param.rewardid = item.Key;
                param.number = item.Value;
                lsItem[count].SettupTowerMission(param, 0.3f * count + 0.3f);
                count++;
            }
            btnFight.SetActive(true);
            btnClaim.SetActive(false);
            ignore.SetActive(false);

        });
        // Reloads the profile panel after the rewards have been granted.
        SingletonMono<MainUIControl>.instance.playerProfileUI.LoadData();

    }
}
