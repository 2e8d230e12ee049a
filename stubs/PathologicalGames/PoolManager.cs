// Stand-in for the PoolManager plug-in (PathologicalGames): pools found by name that spawn copies
// of prefabs and take them back for reuse. Not the plug-in; plain C# for this project.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();

        static PoolManager()
        {
            Engine.Resetting += Pools.Clear;
        }
    }

    /// <summary>Keeps each copy it made with its prefab; a despawned copy waits inactive until a
    /// spawn of the same prefab takes it again.</summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        private readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        private readonly List<Transform> despawned = new List<Transform>();

        void Awake()
        {
            PoolManager.Pools[poolName] = this;
        }

        public Transform Spawn(Transform prefab)
        {
            return Spawn(prefab, prefab.position, prefab.rotation);
        }

        /// <summary>A despawned copy of the prefab, moved and activated, or a new copy; its sound
        /// and particles play, then it gets OnSpawned with this pool.</summary>
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            var copy = despawned.Find(t => prefabOf[t] == prefab);
            bool reused = copy != null;
            if (reused)
            {
                despawned.Remove(copy);
                copy.position = pos;
                copy.rotation = rot;
                copy.gameObject.SetActive(true);
            }
            else
            {
                copy = Instantiate(prefab, pos, rot);
                prefabOf[copy] = prefab;
            }
            EngineHost.Print("[pool] " + poolName + " spawns " + copy.name + (reused ? " (reused)" : " (new)"));
            var source = copy.GetComponent<AudioSource>();
            if (source != null)
            {
                source.Play();
            }
            var particles = copy.GetComponent<ParticleSystem>();
            if (particles != null)
            {
                particles.Play();
            }
            copy.gameObject.SendMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
            return copy;
        }

        public AudioSource Spawn(AudioSource prefab)
        {
            return Spawn(prefab.transform).GetComponent<AudioSource>();
        }

        public AudioSource Spawn(AudioSource prefab, Vector3 pos, Quaternion rot)
        {
            return Spawn(prefab.transform, pos, rot).GetComponent<AudioSource>();
        }

        public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
        {
            return Spawn(prefab.transform, pos, rot).GetComponent<ParticleSystem>();
        }

        public void Despawn(Transform instance)
        {
            EngineHost.Print("[pool] " + poolName + " despawns " + instance.name);
            instance.gameObject.SendMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
            instance.gameObject.SetActive(false);
            despawned.Add(instance);
        }
    }
}
