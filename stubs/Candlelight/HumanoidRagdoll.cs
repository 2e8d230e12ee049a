// Stand-in for the Candlelight ragdoll plug-in (Candlelight.Physics): a humanoid ragdoll lists
// the ragdoll parts of its bones. Not the plug-in; plain C# for this project.
using System.Collections.Generic;
using UnityEngine;

namespace Candlelight.Physics
{
    public class HumanoidRagdoll : MonoBehaviour
    {
        /// <summary>Adds every ragdoll part below this object to the list.</summary>
        public void GetAllNodes(ref List<RagdollPart> parts)
        {
            parts.AddRange(GetComponentsInChildren<RagdollPart>());
        }
    }

    public class RagdollPart : MonoBehaviour
    {
    }
}
