// Stand-in for the game engine's UI Image. The project only shows and hides its object, so it
// holds nothing. Not the engine; plain C# for this project.
namespace UnityEngine.UI
{
    public partial class Image : MonoBehaviour
    {
    }
}
