/// <summary>
/// An enemy that adds no members and keeps EnemyControl's behaviour unchanged.
/// </summary>
public class ZombieControl : EnemyControl
{
}
