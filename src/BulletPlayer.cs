/*
 * Player projectile taken from the PoolBulletPlayer pool and moved by its Rigidbody. One Settup
 * call sets direction, speed and the owning weapon, and the other sets damage values. Each physics
 * step casts a ray over the distance about to be travelled. A hit on anything not tagged Player
 * goes to CollisionRay, which picks damage by tag, applies it, plays the weapon's impact effect
 * and despawns the bullet. A bullet that hits nothing within lifespan is despawned and recorded as
 * a miss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using PathologicalGames;

public class BulletPlayer : MonoBehaviour
{

    public float lifespan = 3.0f;

    private RaycastHit hit;
    /// <summary>
    /// Multiplied by the bullet's forward direction to give the push vector passed to ApplyDamage.
    /// </summary>
    private float force = 3000;

    private float speed;

    private Transform trans;

    private WeaponAbstract weapon;

    /// <summary>
    /// Set on spawn and cleared after the first handled hit, so a bullet that has already hit
    /// cannot be processed again before it is despawned.
    /// </summary>
    private bool isActive = false;

    int damage = 0;
    int head_damge = 0;
    int body_damge = 0;

    int head_cr_damge = 0;
    int body_cr_damge = 0;

    int vehicle_damge = 0;
    int vehicle_cr_damge = 0;

    int cover_damge = 0;
    int cover_cr_damge = 0;

    float critRate = 0;

    void Start()
    {
        trans = transform;
    }



    public void OnSpawned ()
    {
        isActive = true;
        StartCoroutine ("TimedDespawn");
    }

    IEnumerator TimedDespawn()
    {
        yield return new WaitForSeconds(lifespan);
        // Reaching the end of lifespan without a hit counts as a missed shot in the mission log.
        MissionLog.instance.isShotMiss =true;
        PoolManager.Pools ["PoolBulletPlayer"].Despawn (trans);
    }

    public void Settup (int head, int body, int head_cr,int body_cr ,int vehicle ,int cover , int vehicle_cr ,int cover_cr  ,float crit, float force_ = 3000)
    {
        force = force_;
        head_damge = head;
        body_damge = body;
        head_cr_damge = head_cr;
        body_cr_damge = body_cr;

        vehicle_damge = vehicle;
        cover_damge = cover;
        vehicle_cr_damge = vehicle_cr;
        cover_cr_damge = cover_cr;

        // The crit value is stored scaled by ten, so a crit of 0.5 becomes a critRate of 5.
        critRate = crit*10;
    }

    void FixedUpdate()
    {
        // Without a Rigidbody the bullet neither checks for hits nor moves.
        if (!GetComponent<Rigidbody>())
        {
            return;
        }


        // The ray length is the distance covered in one step. For example, a speed of 300 and a
        // step of 0.02 gives 6 units, so a fast bullet cannot pass through a thin collider between
        // steps.
        if (Physics.Raycast(trans.position, trans.forward, out hit, speed * Time.fixedDeltaTime))
        {
            if (hit.collider.gameObject.CompareTag("Player"))
            {
                // A Player hit returns before velocity is reassigned. The bullet keeps its
                // previous velocity and is not despawned.
                return;

            }
            else
            {
                CollisionRay();
            }

        }

        // Velocity is reassigned every step, which keeps the bullet at a constant speed along its
        // forward direction.
        GetComponent<Rigidbody>().velocity = transform.forward * speed;

    }

    public void CollisionRay ()
    {
        if (!isActive)
        {
            return;
        }

        // A Cover hit applies cover damage through CoverObjectOndamage but is still recorded as a
        // missed shot.
        if (hit.collider.gameObject.CompareTag("Cover"))
        {
            damage = cover_damge;

            weapon.PlayImpact(ImpactType.IMPACT_METAL,hit.point, transform.forward, hit.transform);
            hit.collider.gameObject.GetComponent<CoverObjectOndamage>().OnDamage(damage);

            MissionLog.instance.isShotMiss = true;
        }
        else if (hit.collider.gameObject.CompareTag("Dirt"))
        {

            MissionLog.instance.isShotMiss =true;
            weapon.PlayImpact(ImpactType.IMPACT_DIRT,hit.point, transform.forward, hit.transform);
        }
        else if (hit.collider.gameObject.CompareTag("Metal"))
        {

            MissionLog.instance.isShotMiss =true;
            weapon.PlayImpact(ImpactType.IMPACT_METAL,hit.point, transform.forward, hit.transform);
        }

        else if (hit.collider.gameObject.CompareTag("Enemy"))
        {

            // Head or body damage is chosen by the isHead flag on the hit collider's
            // EnemyOnDamage.
            if (hit.collider.gameObject.GetComponent<EnemyOnDamage>().isHead)
            {
                damage = head_damge;
                
            }
            else
            {
                damage = body_damge;
            }
            hit.collider.gameObject.GetComponent<EnemyOnDamage>().ApplyDamage(transform.forward * force, hit.point, damage, CallBackLastHit);
            weapon.PlayImpact(ImpactType.IMPACT_ENEMY, hit.point, transform.forward, hit.transform);
        }

        else if (hit.collider.gameObject.CompareTag("EnemyObject"))
        {
            damage = vehicle_damge;
            hit.collider.gameObject.GetComponent<EnemyOnDamage>().ApplyDamage(transform.forward * force, hit.point, damage, CallBackLastHit);
            weapon.PlayImpact(ImpactType.IMPACT_ENEMY_OBJECT, hit.point, transform.forward, hit.transform);
        }

        // Hits whose tag matches none of the cases above also reach this point: the bullet is
        // despawned without damage or impact. Stopping TimedDespawn prevents a later second
        // despawn and a false miss record.
        isActive = false;
        PoolManager.Pools["PoolBulletPlayer"].Despawn(trans);
        StopCoroutine("TimedDespawn");
    }

    /// <summary>
    /// Passed to ApplyDamage as the last-hit callback; its body is empty.
    /// </summary>
    public void CallBackLastHit (object id)
    {
    }

    /// <summary>
    /// Call this after spawning, with a Rigidbody present. The weapon must be set before any hit,
    /// because CollisionRay calls its PlayImpact.
    /// </summary>
    public void Settup(Vector3 forward, float sp, WeaponAbstract weapon_)
    {

        speed = sp;
        weapon = weapon_;
        transform.forward = forward;
        GetComponent<Rigidbody>().velocity = forward * speed;
    }

}
