using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable so these entries nest inside the asset and can be edited in the inspector.
/// </summary>
[System.Serializable]
public class DataPathBossAtackMachineGun
{
    [SerializeField] public string path;
    [SerializeField] [Tooltip(" side =1 move left , side =2 move right")] public int side;
    public List<ConfigWaypointBossAttackMachineGun> events;
}

[System.Serializable]
public class ConfigWaypointBossAttackMachineGun
{
    public int indexWaypoint;// cái nào dừng lại thì mới cho đánh (ban đầu mới chạy nhưng k đánh)
    public bool isAlert; // có cảnh báo trước khi danh k?
    public int numberAttack;// số lượng đạn bắn
    public SkillCharacter skillType;
}

public class ConfigBossAttackMachineGun : ScriptableObject
{
    [SerializeField] public string pathStart;
    [SerializeField] public int timeDelayStart;

    [SerializeField] public List<DataPathBossAtackMachineGun> lsPaths;


    /// <summary>
    /// The default -1 lies outside every list index.
    /// </summary>
    [SerializeField] public int indexOpenGate = -1;
}
