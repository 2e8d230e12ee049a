using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reward of a mission: cash (id -1), gold (id -2) or an item.
/// </summary>
public class ItemReward : MonoBehaviour
{
    public Text textReward;
    public GameObject content;

    public void SettupTowerMission(RewardDialogParam param, float delay)
    {
        string reward = param.rewardid == -1 ? "Cash" : param.rewardid == -2 ? "Gold" : "Item " + param.rewardid;
        textReward.text = reward + " x" + param.number;
        content.SetActive(false);
        StartCoroutine(Reveal(delay));
    }

    IEnumerator Reveal(float delay)
    {
        yield return new WaitForSeconds(delay);
        content.SetActive(true);
    }
}
