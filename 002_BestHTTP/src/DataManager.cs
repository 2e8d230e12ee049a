using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the player's data and changes it.
/// </summary>
public class DataManager : SingletonMono<DataManager>
{
    public PlayerData playerData;

    public void AddMoney(int money, int gold = 0)
    {
        playerData.money += money;
        playerData.gold += gold;
    }

    /// <summary>
    /// A gun is owned once: adding it again changes nothing.
    /// </summary>
    public void AddNewGun(int id)
    {
        if (!playerData.guns.Contains(id))
        {
            playerData.guns.Add(id);
        }
    }
}

[Serializable]
public class PlayerData
{
    public int money;
    public int gold;
    public List<int> guns = new List<int>();
}
