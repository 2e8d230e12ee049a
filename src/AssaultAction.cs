/*
 * Fires one pooled bullet for each shot of a weapon. A bullet from the weapon's prefab is spawned
 * in PoolBulletPlayer at the spawn spot, facing the direction. It is then given the gun's damage
 * numbers, the normalized direction, the bullet speed and the weapon.
 */
using PathologicalGames;
using UnityEngine;

/// <summary>
/// An assault gun's shot: one bullet from the pool, from the muzzle along the direction.
/// </summary>
public class AssaultAction : WeaponActionInterface
{
    private WeaponAbstract weapon;

    public AssaultAction(WeaponAbstract weapon)
    {
        this.weapon = weapon;
    }

    public void Fire(Vector3 direction)
    {
        X15Gun gun = weapon.gunData;
        // A spawn pool named PoolBulletPlayer must already be registered, as BuildPools does.
        Transform bullet = PoolManager.Pools["PoolBulletPlayer"].Spawn(weapon.bulletPrefab, weapon.projectileSpawnSpot.position, Quaternion.LookRotation(direction));
        BulletPlayer bulletPlayer = bullet.GetComponent<BulletPlayer>();
        bulletPlayer.Settup(gun.headDamage, gun.bodyDamage, gun.headCritDamage, gun.bodyCritDamage, gun.vehicleDamage, gun.coverDamage, gun.vehicleCritDamage, gun.coverCritDamage, gun.critRate, gun.force);
        bulletPlayer.Settup(direction.normalized, gun.bulletSpeed, weapon);
    }

    public void FireRayHit(Vector3 direction, RaycastHit hit)
    {
        // The ray hit is not used; the shot is the same as Fire's.
        Fire(direction);
    }
}
