// Stand-ins for the game engine's small runtime services: Time, Input touches, PlayerPrefs,
// Debug, Screen, Application, Resources, yield instructions and inspector attributes.
// Not the engine; plain C# for this project.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>Simulated: advances only by the frames the host runs.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float realtimeSinceStartup { get; internal set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

    }

    /// <summary>Prints to standard output; the host keeps the lines too.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            EngineHost.Print(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            EngineHost.Print("Warning: " + message);
        }

        public static void LogError(object message)
        {
            EngineHost.Print("Error: " + message);
        }

        public static void LogException(Exception e)
        {
            EngineHost.Print("Exception: " + e);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed starting values here, whereas the engine reports the actual screen or
        /// window size.
        /// </summary>
        public static int width { get; internal set; } = 1334;
        public static int height { get; internal set; } = 750;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>Text assets from Resources/ beside the program; prefabs the host registered.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type type)
        {
            if (prefabs.TryGetValue(path, out var prefab) && type.IsInstanceOfType(prefab))
            {
                return prefab;
            }
            // Only text assets load from disk here, trying the extensions in this order; the
            // engine loads assets of any type from its built Resources folders.
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
                foreach (var ext in new[] { ".txt", ".csv", ".json", ".bytes", "" })
                {
                    string file = Path.Combine(dir, path + ext);
                    if (File.Exists(file))
                    {
                        return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
                    }
                }
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
