/*
 * Every spawnInterval seconds, spawns prefab at this transform's position and rotation from the
 * PoolManager pool named poolName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReallySimpleParticleSpawner : MonoBehaviour
{

    public string poolName;
    public ParticleSystem prefab;

    public float spawnInterval = 1;
    void Start()
    {

        StartCoroutine(ParticleSpawner());
    }

    IEnumerator ParticleSpawner()
    {
        while (true)
        {

            // The pool is looked up by name on every pass, so poolName must match a registered
            // pool each time a spawn happens.
            PathologicalGames.PoolManager.Pools[poolName].Spawn(prefab, transform.position, transform.rotation);
            yield return new WaitForSeconds(spawnInterval);
        }
    }
}
