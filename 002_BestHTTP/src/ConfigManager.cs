using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's config tables, read from CSV text assets under Resources/Config.
/// </summary>
public class ConfigManager
{
    public static ConfigGunCraf configGunCraf = new ConfigGunCraf();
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
}

public class ConfigGunCraf : ConfigTable<ConfigGunCrafRecord>
{
    public ConfigGunCraf() : base("Config/GunCraf")
    {
    }
}

public class ConfigGunCrafRecord
{
    public int id;
    public int detail_id;
}
