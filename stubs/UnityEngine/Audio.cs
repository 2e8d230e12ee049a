// Stand-in for the game engine's AudioSource and AudioClip: nothing is heard; a source counts as
// playing for its clip's length in simulated time. Not the engine; plain C# for this project.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Seconds; set by the host.</summary>
        public float length;
    }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        private float playingUntil;

        public bool isPlaying
        {
            get { return enabled && gameObject.activeInHierarchy && Time.time < playingUntil; }
        }

        public void Play()
        {
            EngineHost.Print("[audio] " + name + " plays " + (clip != null ? clip.name : "nothing"));
            playingUntil = Time.time + (clip != null ? clip.length : 0);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            EngineHost.Print("[audio] " + name + " plays " + oneShot.name + " once");
            playingUntil = Math.Max(playingUntil, Time.time + oneShot.length);
        }

        public void Stop()
        {
            EngineHost.Print("[audio] " + name + " stops");
            playingUntil = 0;
        }
    }
}
