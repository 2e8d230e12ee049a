// Not engine API: the stand-in's small host class. The example and the tests use it to do the
// engine's part: step frames, run for some seconds, set a touch, register prefabs, start a new
// scene, and read back what was logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static bool buildingPrefab;
        private static readonly List<Touch> pendingTouches = new List<Touch>();

        /// <summary>Every line logged since the last Reset.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Prints a line to standard output and keeps it in Log.</summary>
        public static void Print(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Runs one frame of Time.fixedDeltaTime seconds.</summary>
        public static void Step()
        {
            Time.deltaTime = Time.fixedDeltaTime;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += Time.deltaTime;
            Input.touches.Clear();
            Input.touches.AddRange(pendingTouches);
            pendingTouches.Clear();
            Engine.Frame();
            Input.touches.Clear();
        }

        /// <summary>Runs frames for the given seconds.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.fixedDeltaTime);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        /// <summary>One touch (phase Began) at screen pixel x,y in the next frame.</summary>
        public static void Touch(float x, float y)
        {
            pendingTouches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>Builds a prefab: objects made inside build stay out of the scene until
        /// instantiated; Resources.Load(path) returns the root.</summary>
        public static GameObject Prefab(string path, Func<GameObject> build)
        {
            buildingPrefab = true;
            try
            {
                var root = build();
                Resources.prefabs[path] = root;
                return root;
            }
            finally
            {
                buildingPrefab = false;
            }
        }

        /// <summary>Queues a call from the phone's Java side; it runs at the start of the next frame.</summary>
        public static void QueueFromJava(Action message)
        {
            Engine.javaMessages.Enqueue(message);
        }

        /// <summary>A scene object by name, active or not.</summary>
        public static GameObject FindAny(string name)
        {
            return GameObject.Find(name) ?? System.Linq.Enumerable.FirstOrDefault(Engine.SceneObjects(), go => go.name == name);
        }

        /// <summary>Destroys every scene object not marked DontDestroyOnLoad.</summary>
        public static void NewScene()
        {
            foreach (var go in Engine.SceneObjects())
            {
                if (go.transform.parent == null && !go.dontDestroy)
                {
                    Engine.DestroyNow(go);
                }
            }
        }

        /// <summary>Forgets everything: objects, prefabs, time, touches, saved prefs, log.</summary>
        public static void Reset()
        {
            Engine.Clear();
            Resources.prefabs.Clear();
            PlayerPrefs.DeleteAll();
            pendingTouches.Clear();
            Input.touches.Clear();
            Time.time = 0;
            Time.realtimeSinceStartup = 0;
            Time.fixedDeltaTime = 0.02f;
            Random.InitState(1);
            Log.Clear();
            SetScreen(1334, 750);
        }
    }
}
