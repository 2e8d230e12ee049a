// Stand-in for the game engine's ScriptableObject (a data asset) and the inspector's [Tooltip].
// Not the engine; plain C# for this project.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }
}
