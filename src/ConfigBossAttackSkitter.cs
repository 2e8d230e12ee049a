using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable so the list nests inside the asset. Events keep the order they are listed in.
/// </summary>
[System.Serializable]
public class ConfigWaypointBossAttackSkitter 
{
    public int indexWaypoint;// cái nào dừng lại thì mới cho đánh (ban đầu mới chạy nhưng k đánh)
    public int numberAttack;// số lượng đạn bắn
    public SkillCharacter skillType;
}

public class ConfigBossAttackSkitter : ScriptableObject
{
    [SerializeField] public string pathStart;
    [SerializeField] public int timeDelayStart;
    [SerializeField] public List<ConfigWaypointBossAttackSkitter> events;
}
