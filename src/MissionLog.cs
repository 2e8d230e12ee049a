/// <summary>
/// What the current mission has logged of the player's shots.
/// </summary>
public class MissionLog : SingletonMono<MissionLog>
{
    public bool isShotMiss;
}
