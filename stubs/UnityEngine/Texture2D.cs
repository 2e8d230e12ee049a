// Stand-in for the game engine's Texture2D: a named texture of a width and height. Holds no
// pixels. Not the engine; plain C# for this project.
namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32,
    }

    public partial class Texture2D : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return name + " (Texture2D " + width + "x" + height + ")";
        }
    }
}
