// Stand-in for the game engine's UI Image: its tint. Not the engine; plain C# for this project.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
