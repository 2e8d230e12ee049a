// Stand-in for the Greyman off-screen indicator plug-in: keeps the targets it points arrows at,
// each with its indicator id, and the border (in pixels) the arrows keep from the screen's edge.
// Draws nothing. Not the plug-in; plain C# for this project.
using System.Collections.Generic;
using UnityEngine;

namespace Greyman
{
    public partial class OffScreenIndicator : MonoBehaviour
    {
        public float Canvas_border;

        /// <summary>The tracked targets and their indicator ids.</summary>
        public readonly Dictionary<Transform, int> indicators = new Dictionary<Transform, int>();

        public void AddIndicator(Transform target, int indicatorID)
        {
            indicators[target] = indicatorID;
        }

        public void RemoveIndicator(Transform target)
        {
            indicators.Remove(target);
        }
    }
}
