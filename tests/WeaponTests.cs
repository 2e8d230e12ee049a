/*
 * Fires the scene's assault weapon at chosen points by turning its camera and calling FireHandle,
 * then follows the pooled bullet through simulated time. Hits are read from the zombie's hit
 * points, from the pool's log line naming the impact effect, and from MissionLog's miss flag.
 * Accuracy is set for each shot: the default 100 where exact aim matters, 0 where the spread is
 * measured.
 */
using PathologicalGames;
using UnityEngine;
using Xunit;

public class WeaponTests : World
{
    static AssaultWeapon Weapon { get { return EngineHost.FindAny("Weapon").GetComponent<AssaultWeapon>(); } }
    static Transform Eye { get { return Weapon.mainCamera.transform; } }
    static ZombieNormalControl Zombie { get { return EngineHost.FindAny("Zombie").GetComponent<ZombieNormalControl>(); } }
    static BulletPlayer Bullet { get { return Object.FindObjectOfType<BulletPlayer>(); } }

    /// <summary>
    /// The camera's orientation decides where the crosshair ray lands, and accuracy is written
    /// before FireHandle so the shot uses it.
    /// </summary>
    static void Fire(Vector3 lookAt, float accuracy = 100)
    {
        Eye.LookAt(lookAt, Vector3.up);
        Weapon.currentAccuracy = accuracy;
        Weapon.FireHandle();
    }

    [Fact]
    public void FireSpawnsABulletFromTheMuzzleTowardTheCrosshairsHit()
    {
        // The bullet starts at the muzzle rather than the camera. Seen from the muzzle it still
        // points at (0, 1.3, 29.6), to a dot product above 0.9999. The crosshair is 64 wide and
        // fully green.
        Fire(new Vector3(0, 1.3f, 30));
        var bullet = Bullet;
        Assert.True(Logged("spawns Bullet(Clone)"));
        Assert.Equal(Weapon.projectileSpawnSpot.position, bullet.transform.position);
        Vector3 aim = (new Vector3(0, 1.3f, 29.6f) - Weapon.projectileSpawnSpot.position).normalized;
        Assert.True(Vector3.Dot(aim, bullet.transform.forward) > 0.9999f);
        var hud = SingletonMono<InGameUI>.instance;
        Assert.Equal(64f, hud.crosshair.sizeDelta.x);
        Assert.Equal(1f, hud.crosshairImage.color.g);
    }

    [Fact]
    public void BulletHitsTheEnemysBodyOrHeadAndReturnsToThePool()
    {
        // Aimed at y 1.3 the shot takes 25 (140 to 115); at y 1.8 it takes 60 (115 to 55). Both
        // bullets are back in the pool within 3 s, and neither shot counts as a miss.
        Fire(new Vector3(0, 1.3f, 30));
        var bullet = Bullet;
        EngineHost.Run(0.3f);
        Assert.Equal(115, Zombie.currentHP);
        Assert.True(Logged("spawns IMPACT_ENEMY(Clone)"));
        Assert.False(bullet.gameObject.activeSelf);
        Assert.False(MissionLog.instance.isShotMiss);
        Fire(new Vector3(0, 1.8f, 30));
        EngineHost.Run(0.3f);
        Assert.Equal(55, Zombie.currentHP);
        EngineHost.Run(3);
        Assert.Equal(2, CountLogged("despawns Bullet(Clone)"));
        Assert.False(MissionLog.instance.isShotMiss);
    }

    [Fact]
    public void EnemyObjectTakesVehicleDamage()
    {
        // A shot low at y 0.4 takes 30 (140 to 110) and spawns the enemy-object impact instead of
        // the enemy one.
        Fire(new Vector3(0, 0.4f, 30));
        EngineHost.Run(0.3f);
        Assert.Equal(110, Zombie.currentHP);
        Assert.True(Logged("spawns IMPACT_ENEMY_OBJECT(Clone)"));
    }

    [Fact]
    public void CoverLosesHitPointsUntilDestroyedAndCountsAsAMiss()
    {
        // Every shot at the cover counts as a miss. After the first its hp is 60; later shots
        // leave it either destroyed or not at 60. After the third, Unity's overloaded null check
        // shows it destroyed, with three metal impacts logged.
        var cover = EngineHost.FindAny("Cover").GetComponent<CoverObjectOndamage>();
        for (int shot = 0; shot < 3; shot++)
        {
            Fire(cover.transform.position);
            EngineHost.Run(0.2f);
            Assert.True(MissionLog.instance.isShotMiss);
            Assert.Equal(shot == 0, cover && cover.hp == 60);
        }
        Assert.False(cover);
        Assert.Equal(3, CountLogged("spawns IMPACT_METAL(Clone)"));
    }

    [Fact]
    public void DirtShowsAnImpactOnlyAndCountsAsAMiss()
    {
        Fire(EngineHost.FindAny("Dirt").transform.position);
        EngineHost.Run(0.2f);
        Assert.True(Logged("spawns IMPACT_DIRT(Clone)"));
        Assert.True(MissionLog.instance.isShotMiss);
        Assert.Equal(140, Zombie.currentHP);
    }

    [Fact]
    public void PlayerCollidersArePassedThrough()
    {
        // A sphere collider tagged Player stands in the line of fire at z 6, yet the zombie still
        // loses 25, so the bullet went through it.
        var friend = new GameObject("Friend");
        friend.tag = "Player";
        friend.transform.position = new Vector3(0, 1.3f, 6);
        friend.AddComponent<SphereCollider>();
        Fire(new Vector3(0, 1.3f, 30));
        EngineHost.Run(0.4f);
        Assert.Equal(115, Zombie.currentHP);
    }

    [Fact]
    public void ABulletThatHitsNothingIsAMissAfterItsLifespan()
    {
        // Aimed at the sky the bullet hits nothing. At 2.9 s it is still active with no miss
        // recorded; by 3.1 s it is despawned and the miss is set.
        Fire(new Vector3(0, 30, 1));
        var bullet = Bullet;
        EngineHost.Run(2.9f);
        Assert.True(bullet.gameObject.activeSelf);
        Assert.False(MissionLog.instance.isShotMiss);
        EngineHost.Run(0.2f);
        Assert.False(bullet.gameObject.activeSelf);
        Assert.True(MissionLog.instance.isShotMiss);
    }

    [Fact]
    public void ZoomHalvesTheSpread()
    {
        Vector3 sky = new Vector3(0, 30, 1);
        // Both shots reseed Random with 7 at accuracy 0, so they roll the same spread. The first
        // bullet is despawned so that Bullet finds the second. The cross product's length is the
        // sine of each bullet's angle off the camera's forward; zoom must bring it to 0.4–0.6 of
        // the unzoomed value.
        Random.InitState(7);
        Fire(sky, 0);
        Vector3 wide = Bullet.transform.forward;
        PoolManager.Pools["PoolBulletPlayer"].Despawn(Bullet.transform);
        Weapon.isOnZoomMode = true;
        Random.InitState(7);
        Fire(sky, 0);
        Vector3 zoomed = Bullet.transform.forward;
        Vector3 centre = Eye.forward;
        float wideOff = Vector3.Cross(centre, wide).magnitude, zoomOff = Vector3.Cross(centre, zoomed).magnitude;
        Assert.True(wideOff > 0.01f);
        Assert.InRange(zoomOff / wideOff, 0.4f, 0.6f);
    }
}
