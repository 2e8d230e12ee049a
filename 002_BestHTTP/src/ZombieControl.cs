public class ZombieControl : EnemyControl
{
}
