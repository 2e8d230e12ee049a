/*
 * Returns a pooled impact sound object to the PoolBulletPlayer pool half a second after the pool
 * spawns it.
 */
using PathologicalGames;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioImpactAutoDestroy : MonoBehaviour
{
    private void OnSpawned (SpawnPool pool)
    {
        StartCoroutine ("TimedDespawn");
    }

    IEnumerator TimedDespawn ()
    {
        yield return new WaitForSeconds (0.5f);
        PoolManager.Pools ["PoolBulletPlayer"].Despawn (transform);
    }
}
