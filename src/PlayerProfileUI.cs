using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's money and gold at the top of the screen.
/// </summary>
public class PlayerProfileUI : MonoBehaviour
{
    public Text textMoney;
    public Text textGold;

    public void LoadData()
    {
        textMoney.text = SingletonMono<DataManager>.instance.playerData.money.ToString();
        textGold.text = SingletonMono<DataManager>.instance.playerData.gold.ToString();
    }
}
