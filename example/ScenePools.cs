using PathologicalGames;
using UnityEngine;

public static partial class Scene
{
    /// <summary>PoolBulletPlayer with the audio spawner (impact sounds and the music) on it, and a
    /// particle spawner whose sparks are a bullet impact effect; both impacts return by themselves.</summary>
    static partial void BuildPools()
    {
        var sound = EngineHost.Prefab("Pools/ImpactSound", () =>
        {
            var go = new GameObject("ImpactSound");
            go.AddComponent<AudioSource>().clip = new AudioClip { name = "impact", length = 0.3f };
            go.AddComponent<AudioImpactAutoDestroy>();
            return go;
        }).GetComponent<AudioSource>();
        var music = EngineHost.Prefab("Pools/Music", () =>
        {
            var go = new GameObject("Music");
            go.AddComponent<AudioSource>().clip = new AudioClip { name = "music", length = 60 };
            return go;
        }).GetComponent<AudioSource>();
        var sparks = EngineHost.Prefab("Pools/Sparks", () =>
        {
            var go = new GameObject("Sparks");
            var effect = go.AddComponent<BulletImpactEffect>();
            effect.emits = new[] { go.AddComponent<ParticleSystem>() };
            effect.time = 0.3f;
            return go;
        }).GetComponent<ParticleSystem>();

        // Built inactive so the pool has its name when it wakes, as a scene file gives it.
        var poolObject = new GameObject("PoolBulletPlayer");
        poolObject.SetActive(false);
        poolObject.AddComponent<SpawnPool>().poolName = "PoolBulletPlayer";
        var audio = poolObject.AddComponent<ReallySimpleAudioSpawner>();
        audio.prefab = sound;
        audio.musicPrefab = music;
        poolObject.SetActive(true);

        var particles = new GameObject("ParticleSpawner").AddComponent<ReallySimpleParticleSpawner>();
        particles.poolName = "PoolBulletPlayer";
        particles.prefab = sparks;
    }
}
