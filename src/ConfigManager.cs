using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's config tables, read from CSV text assets under Resources/Config.
/// </summary>
public class ConfigManager
{
    public static ConfigTable<ConfigGunCrafRecord> configGunCraf = new ConfigTable<ConfigGunCrafRecord>("Config/GunCraf");
    public static ConfigTable<ConfigTowerRecord> configTower = new ConfigTable<ConfigTowerRecord>("Config/Tower");
    public static ConfigTable<ConfigMissionRecord> configMissionTower = new ConfigTable<ConfigMissionRecord>("Config/MissionTower");
}

/// <summary>
/// A CSV table with a header row; each column fills the record's public field of that name.
/// </summary>
public class ConfigTable<T> where T : new()
{
    public List<T> records = new List<T>();

    public ConfigTable(string path)
    {
        TextAsset asset = Resources.Load<TextAsset>(path);
        string[] lines = asset.text.Replace("\r", "").Split('\n');
        string[] header = lines[0].Split(',');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim() == "")
            {
                continue;
            }
            string[] cells = lines[i].Split(',');
            T record = new T();
            for (int c = 0; c < header.Length && c < cells.Length; c++)
            {
                FieldInfo field = typeof(T).GetField(header[c].Trim());
                field.SetValue(record, Convert.ChangeType(cells[c].Trim(), field.FieldType));
            }
            records.Add(record);
        }
    }

    /// <summary>
    /// The record whose id column holds id, or null.
    /// </summary>
    public T GetRecord(int id)
    {
        FieldInfo field = typeof(T).GetField("id");
        return records.Find(r => (int)field.GetValue(r) == id);
    }
}

public class ConfigGunCrafRecord
{
    public int id;
    public int detail_id;
}

/// <summary>
/// A tower: its missions in order, written "idMission:reward=number;reward=number|..." where the
/// reward -1 is cash, -2 gold and any other an item id.
/// </summary>
public class ConfigTowerRecord
{
    public int id;
    public string missions;

    public List<DataMissionTower> GetListMission()
    {
        List<DataMissionTower> list = new List<DataMissionTower>();
        foreach (string mission in missions.Split('|'))
        {
            string[] parts = mission.Split(':');
            DataMissionTower data = new DataMissionTower();
            data.idMission = int.Parse(parts[0]);
            foreach (string reward in parts[1].Split(';'))
            {
                string[] pair = reward.Split('=');
                data.dicRewards[int.Parse(pair[0])] = int.Parse(pair[1]);
            }
            list.Add(data);
        }
        return list;
    }
}

public class DataMissionTower
{
    public int idMission;
    public Dictionary<int, int> dicRewards = new Dictionary<int, int>();
}

public class ConfigMissionRecord
{
    public int id;
    public int level_enemy;
}
