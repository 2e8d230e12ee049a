/// <summary>
/// Lists two enemy attack kinds: BULLET is 0 and SKILL is 1.
/// </summary>
public enum TypeAttackEnemy
{
    BULLET, SKILL
}
