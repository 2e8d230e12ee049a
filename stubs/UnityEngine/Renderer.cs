// Stand-in for the game engine's Renderer: after each frame it checks whether the main camera
// sees its object's position and sends OnBecameVisible / OnBecameInvisible when that changes.
// It starts unseen. Not the engine; plain C# for this project.
namespace UnityEngine
{
    public partial class Renderer : Component
    {
        private bool seen;

        internal override void EngineLateStep()
        {
            var cam = Camera.main;
            bool now = cam != null && cam.Sees(transform.position);
            if (now != seen)
            {
                seen = now;
                gameObject.SendMessage(now ? "OnBecameVisible" : "OnBecameInvisible", null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
