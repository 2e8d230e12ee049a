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

    public void AddItem(int id, int number)
    {
        playerData.items.TryGetValue(id, out int owned);
        playerData.items[id] = owned + number;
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
    public Dictionary<int, int> items = new Dictionary<int, int>();
    public TowerData towerData = new TowerData();
}

/// <summary>
/// Tower mode progress: a new player is on the first tower, at mission 0, on tower count 1.
/// </summary>
[Serializable]
public class TowerData
{
    public int idTower = 1;
    public int indexMission = 0;
    public int countTower = 1;
}
