// Stand-in for the game engine's Animator: keeps the parameters scripts set, by the hash
// StringToHash gives (the same for the same name on every run). Plays no animation.
// Not the engine; plain C# for this project.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        internal readonly Dictionary<int, object> parameters = new Dictionary<int, object>();

        /// <summary>FNV-1a of the name's characters.</summary>
        public static int StringToHash(string name)
        {
            uint hash = 2166136261;
            foreach (char c in name)
            {
                hash = (hash ^ c) * 16777619;
            }
            return (int)hash;
        }

        public void SetBool(int id, bool value)
        {
            parameters[id] = value;
        }

        /// <summary>For the host: a bool parameter by name; false if never set.</summary>
        public bool GetBool(string name)
        {
            return parameters.TryGetValue(StringToHash(name), out var value) && (bool)value;
        }
    }
}
