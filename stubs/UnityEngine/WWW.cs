// Stand-in for the game engine's WWW: reads a file:// or http(s) URL in the background from the
// moment it is made. In the next frame, after the coroutines, the engine waits for the read to
// end, so the result lands on the main thread at a repeatable frame; `yield return www` waits
// until then.
// The texture is sized from the PNG header and holds no pixels.
// Not the engine; plain C# for this project.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public partial class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient http = new HttpClient();
        private static readonly List<WWW> reading = new List<WWW>();
        private readonly Task<byte[]> task;
        private byte[] data;
        private bool done;

        static WWW()
        {
            Engine.FrameSystems += () =>
            {
                var batch = reading.ToArray();
                reading.Clear();
                foreach (var www in batch)
                {
                    try
                    {
                        www.data = www.task.Result;
                    }
                    catch (AggregateException e)
                    {
                        www.error = e.InnerException.Message;
                    }
                    www.done = true;
                }
            };
            Engine.Resetting += reading.Clear;
        }

        public WWW(string url)
        {
            task = Task.Run(() => Read(url));
            reading.Add(this);
        }

        private static async Task<byte[]> Read(string url)
        {
            var uri = new Uri(url);
            if (uri.IsFile)
            {
                return File.ReadAllBytes(uri.LocalPath);
            }
            using (var response = await http.GetAsync(uri))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
                }
                return await response.Content.ReadAsByteArrayAsync();
            }
        }

        /// <summary>Null while loading and after a good read; the reason otherwise.</summary>
        public string error { get; private set; }

        public override bool keepWaiting
        {
            get { return !done; }
        }

        /// <summary>A new texture of the image's size; null if the data is no PNG.</summary>
        public Texture2D texture
        {
            get
            {
                var size = ImageSize();
                return size == null ? null : new Texture2D(size[0], size[1], TextureFormat.ARGB32, false);
            }
        }

        /// <summary>Gives the texture the image's size.</summary>
        public void LoadImageIntoTexture(Texture2D tex)
        {
            var size = ImageSize();
            if (size != null)
            {
                tex.width = size[0];
                tex.height = size[1];
            }
        }

        /// <summary>Releases the read data.</summary>
        public void Dispose()
        {
            data = null;
        }

        /// <summary>Width and height from a PNG's IHDR.</summary>
        private int[] ImageSize()
        {
            byte[] d = data ?? new byte[0];
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                return new[] { d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19], d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23] };
            }
            return null;
        }
    }
}
