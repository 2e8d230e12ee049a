/// <summary>
/// A crab waypoint of ConfigBossAttackHillCrab's list; nothing reads a member yet.
/// </summary>
[System.Serializable]
public class ConfigWaypointCrab
{
}
