// Stand-in for the game engine's UI Button: its onClick event runs when the host clicks it.
// Not the engine; plain C# for this project.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();

        /// <summary>Not engine API: the host's click (a touch pressed and released on the button);
        /// an inactive or disabled button ignores it.</summary>
        public void Click()
        {
            if (enabled && gameObject.activeInHierarchy)
            {
                onClick.Invoke();
            }
        }
    }
}
