/*
 * Spawns AudioSource instances from a SpawnPool on the same GameObject. One coroutine spawns
 * prefab at this transform every spawnInterval seconds with a random pitch. When musicPrefab is
 * set, a second coroutine runs a fixed sequence of spawn, despawn and stop steps. Start fetches
 * the pool before either coroutine runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class ReallySimpleAudioSpawner : MonoBehaviour
{

    public AudioSource prefab;
    public AudioSource musicPrefab;

    SpawnPool pool;

    public float spawnInterval = 2;
    void Start()
    {
        // If no SpawnPool is attached, pool is null and the first Spawn call in either coroutine
        // throws.
        pool = GetComponent<SpawnPool>();
        StartCoroutine(Spawner());
        if (musicPrefab != null)
        {
            StartCoroutine(MusicSpawner());
        }
    }

    IEnumerator MusicSpawner()
    {
        //test resuse
        var temp = pool.Spawn(musicPrefab);
        yield return new WaitForSeconds(2);
        // Despawn hands the instance back to the pool, so the Spawn one second later can reuse it.
        pool.Despawn(temp.transform);
        yield return new WaitForSeconds(1f);
        temp = pool.Spawn(musicPrefab);
        yield return new WaitForSeconds(2);
        // Stop only halts playback; unlike the despawn step, this instance is not returned to the
        // pool.
        temp.Stop();
        yield return new WaitForSeconds(1f);
        temp = pool.Spawn(musicPrefab);
        yield return new WaitForSeconds(2);
        temp.Stop();
    }

    IEnumerator Spawner()
    {
        // The loop runs until the coroutine is stopped, and spawned sounds are not despawned here.
        while (true)
        {
            AudioSource spawned = pool.Spawn(prefab, transform.position, transform.rotation);
            // Random.Range with float arguments includes both ends, so the pitch falls between 0.7
            // and 1.4.
            spawned.pitch = UnityEngine.Random.Range(0.7f, 1.4f);
            yield return new WaitForSeconds(spawnInterval);
        }
    }
}
