/*
 * Declares callbacks for showing missions and the character skills, with NoSkill as zero.
 */
using UnityEngine;

public delegate void OnShowMissionHandler(int idMission);
public delegate void OnBeginShowMissionHandler();
public enum SkillCharacter
{
    NoSkill = 0, Grenade = 1, Drone = 2, Rpg = 3, Medkit = 4,
}
