// Stand-in for the game engine's UI Text: holds the text it shows. Not the engine.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
