// Stand-in for the game engine's UI Slider: a value kept between 0 and 1. Draws nothing.
// Not the engine; plain C# for this project.
namespace UnityEngine.UI
{
    public partial class Slider : MonoBehaviour
    {
        [SerializeField]
        private float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = Mathf.Clamp01(value); }
        }
    }
}
