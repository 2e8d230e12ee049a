/*
 * Pooled impact effect. On spawn it enables emission on each non-null particle system in emits,
 * then despawns itself into the pool named by namePool after time seconds. On despawn it disables
 * emission again, so a reused instance starts with no particles emitting.
 */
using PathologicalGames;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BulletImpactEffect : MonoBehaviour
{
    public ParticleSystem [] emits;
    public float time = 0.1f;

    public string namePool = "PoolBulletPlayer";
    void OnSpawned ()
    {
        for (int i =0 ; i < emits.Length ; i ++)
        {
            if (emits[i] != null)
            {
                emits[i].enableEmission =true;
            }
            
        }
        StartCoroutine("TimedDespawn");
    }

    void OnDespawned ()
    {
        for (int i =0 ; i < emits.Length ; i ++)
        {
            if (emits[i] != null)
            {
                emits[i].enableEmission =false;
            }

        }
    }

    IEnumerator TimedDespawn()
    {
        yield return new WaitForSeconds(time);
        PoolManager.Pools[namePool].Despawn(transform);
    }
}
