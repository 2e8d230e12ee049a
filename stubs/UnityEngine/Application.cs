// Stand-in for the game engine's Application: the app's writable data folder.
// Not the engine; plain C# for this project.
using System;
using System.IO;

namespace UnityEngine
{
    public static partial class Application
    {
        /// <summary>A folder beside the program, made on first use.</summary>
        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "PersistentData")).FullName; }
        }
    }
}
