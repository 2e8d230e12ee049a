// Stand-in for the game engine's Avatar (a model's bone mapping) and what the zombie sets on its
// Animator: the avatar and integer parameters. Not the engine; plain C# for this project.
namespace UnityEngine
{
    public class Avatar : Object
    {
    }

    public partial class Animator
    {
        public Avatar avatar;

        public void SetInteger(int id, int value)
        {
            parameters[id] = value;
        }

        /// <summary>For the host: an integer parameter by name; 0 if never set.</summary>
        public int GetInteger(string name)
        {
            return parameters.TryGetValue(StringToHash(name), out var value) ? (int)value : 0;
        }
    }

    public partial class Renderer
    {
        public Material sharedMaterial;
        private bool ownMaterial;

        /// <summary>This renderer's own copy of its material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    sharedMaterial = sharedMaterial != null ? Instantiate(sharedMaterial) : new Material();
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
        }
    }

    public partial class Material
    {
        private readonly System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out var value) ? value : 0;
        }
    }
}
