// Stand-in for the game engine's ScreenCapture: writes a blank (black) PNG of the screen's size
// to Application.persistentDataPath. Not the engine; plain C# for this project.
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public static partial class ScreenCapture
    {
        public static void CaptureScreenshot(string filename)
        {
            // The file is written at once during this call, whereas the engine writes it after the
            // current frame has rendered.
            string path = Path.Combine(Application.persistentDataPath, filename);
            var ihdr = new MemoryStream();
            BigEndian(ihdr, Screen.width);
            BigEndian(ihdr, Screen.height);
            ihdr.Write(new byte[] { 8, 0, 0, 0, 0 }, 0, 5); // 8-bit grey, no interlace
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + Screen.width]; // filter byte, then black pixels
                for (int y = 0; y < Screen.height; y++)
                {
                    z.Write(row, 0, row.Length);
                }
            }
            using (var file = File.Create(path))
            {
                file.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
                Chunk(file, "IHDR", ihdr.ToArray());
                Chunk(file, "IDAT", pixels.ToArray());
                Chunk(file, "IEND", new byte[0]);
            }
            EngineHost.Print("[screen] " + Screen.width + "x" + Screen.height + " screenshot written to " + path);
        }

        private static void Chunk(Stream s, string type, byte[] data)
        {
            var typed = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type).CopyTo(typed, 0);
            data.CopyTo(typed, 4);
            BigEndian(s, data.Length);
            s.Write(typed, 0, typed.Length);
            BigEndian(s, (int)Crc(typed));
        }

        private static uint Crc(byte[] bytes)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }

        private static void BigEndian(Stream s, int v)
        {
            s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4);
        }
    }
}
