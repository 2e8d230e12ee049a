/*
 * Serializable boss-attack data: each waypoint entry holds an index, a stay time and a list of
 * skills. Each skill has a start time, a rate and a skill type.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DataSkillBoss
{
    public int timeSkillStart;
    public int timeSkillRate;
    public SkillCharacter skillType = SkillCharacter.Rpg;
}

[System.Serializable]
public class ConfigWaypointBossAttack
{
    public int indexWaypoint;
    public int timeStay;
    public List<DataSkillBoss> lsSkillBoos = new List<DataSkillBoss>();

}
