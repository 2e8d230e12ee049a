// Stand-in for the game engine's ParticleSystem: no particles are drawn; it keeps whether it plays
// and emits. Not the engine; plain C# for this project.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool enableEmission = true;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
