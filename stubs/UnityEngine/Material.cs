// Stand-in for the game engine's Material: a named asset faces and renderers are drawn with.
// Not the engine; plain C# for this project.
namespace UnityEngine
{
    public partial class Material : Object
    {
    }
}
