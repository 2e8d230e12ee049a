using System;

/// <summary>
/// A kind of zombie: its damage, and hit points that grow with the mission's enemy level.
/// </summary>
[Serializable]
public class ConfigZombiesRecord
{
    public int hp;
    public int hp_up;
    public int damage;

    public int GetEnemyHp(int level)
    {
        return hp + hp_up * (level - 1);
    }
}
