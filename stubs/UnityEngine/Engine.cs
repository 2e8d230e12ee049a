// Stand-in for the game engine's player loop: the scene's objects, Awake/Start/updates,
// coroutines, messages, the serializer's field defaults and end-of-frame destroys.
// Not the engine; plain C# for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        internal static readonly Queue<Action> javaMessages = new Queue<Action>();

        /// <summary>Per-frame work of other stand-ins (tweens, downloads), run after coroutines.</summary>
        internal static event Action FrameSystems;

        /// <summary>Other stand-ins forget their state when the host resets.</summary>
        internal static event Action Resetting;

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(go => !go.destroyed && !go.isPrefab).ToList();
        }

        internal static void Clear()
        {
            foreach (var go in objects.ToList())
            {
                go.destroyed = true;
                foreach (var c in go.components)
                {
                    c.destroyed = true;
                }
            }
            objects.Clear();
            pendingDestroys.Clear();
            javaMessages.Clear();
            Resetting?.Invoke();
        }

        /// <summary>Awake for every component of an active tree not awoken yet.</summary>
        internal static void AwakeTree(GameObject root)
        {
            if (root.isPrefab || !root.activeInHierarchy)
            {
                return;
            }
            var all = new List<Component>();
            CollectActive(root, all);
            foreach (var c in all)
            {
                if (!c.destroyed && c.gameObject.activeInHierarchy)
                {
                    Wake(c);
                }
            }
        }

        private static void CollectActive(GameObject go, List<Component> all)
        {
            if (!go.activeSelfValue)
            {
                return;
            }
            all.AddRange(go.components);
            foreach (var child in go.transform.children.ToList())
            {
                CollectActive(child.gameObject, all);
            }
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                // Awake is not followed by OnEnable, while Unity calls OnEnable right after Awake
                // on enabled behaviours.
                Messages.Invoke(c, "Awake", null, false);
            }
        }

        internal static void DisableTree(GameObject root)
        {
            if (!root.activeInHierarchy)
            {
                return;
            }
            var all = new List<Component>();
            CollectActive(root, all);
            foreach (var c in all)
            {
                if (c is MonoBehaviour mb)
                {
                    mb.StopAllCoroutines();
                }
            }
        }

        internal static void QueueDestroy(Object obj, float delay = 0)
        {
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    // Disabling here only stops coroutines, while Unity also calls OnDisable on
                    // each enabled behaviour of an active object it destroys.
                    DisableTree(go);
                }
                foreach (var child in go.transform.children.ToList())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (var c in go.components.ToList())
                {
                    if (c.awoken)
                    {
                        Messages.Invoke(c, "OnDestroy", null, false);
                    }
                    c.destroyed = true;
                }
                go.transform.SetParent(null, false);
                go.destroyed = true;
                objects.Remove(go);
            }
            else
            {
                // A component destroyed alone is only flagged: it gets no OnDestroy and stays in
                // its object's component list, while Unity calls OnDestroy on an awoken component
                // and removes it.
                obj.destroyed = true;
            }
        }

        private static List<Behaviour> Running()
        {
            var list = new List<Behaviour>();
            foreach (var go in SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (var c in go.components)
                {
                    if (c is Behaviour b && b.enabledValue && c.awoken)
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        private static void Call(string message)
        {
            foreach (var b in Running())
            {
                if (!b.destroyed && b.enabledValue && b.gameObject.activeInHierarchy && b.started)
                {
                    Messages.Invoke(b, message, null, false);
                }
            }
        }

        /// <summary>One frame: Java messages, Start, FixedUpdate and physics, Update, coroutines,
        /// other stand-ins' frame work, LateUpdate and rendering, then destroys.</summary>
        internal static void Frame()
        {
            while (javaMessages.Count > 0)
            {
                javaMessages.Dequeue()();
            }
            foreach (var b in Running())
            {
                if (!b.started && !b.destroyed && b.enabledValue && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Messages.Invoke(b, "Start", null, false);
                }
            }
            // FixedUpdate runs exactly once per frame, while Unity runs it zero or more times per
            // frame at its fixed timestep.
            Call("FixedUpdate");
            foreach (var c in ActiveComponents())
            {
                c.EngineFixedStep();
            }
            Call("Update");
            foreach (var b in Running())
            {
                if (b is MonoBehaviour mb && b.started)
                {
                    foreach (var co in mb.coroutines.ToList())
                    {
                        if (!co.done && !mb.destroyed && mb.gameObject.activeInHierarchy)
                        {
                            StepCoroutine(mb, co);
                        }
                    }
                }
            }
            FrameSystems?.Invoke();
            Call("LateUpdate");
            foreach (var c in ActiveComponents())
            {
                c.EngineLateStep();
            }
            foreach (var pair in pendingDestroys.ToList())
            {
                if (pair.Value <= Time.time + 1e-4f)
                {
                    pendingDestroys.Remove(pair);
                    DestroyNow(pair.Key);
                }
            }
        }

        private static List<Component> ActiveComponents()
        {
            return SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components).ToList();
        }

        /// <summary>Runs a coroutine on until its next wait, if what it waits for is over.</summary>
        internal static void StepCoroutine(MonoBehaviour owner, Coroutine co)
        {
            if (!Ready(co))
            {
                return;
            }
            co.waitFor = null;
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (co.done)
            {
                return;
            }
            if (more)
            {
                var y = co.routine.Current;
                co.waitFor = y ?? co;
                if (y is WaitForSeconds w)
                {
                    co.resumeAt = Time.time + w.seconds;
                }
                return;
            }
            co.done = true;
            owner.coroutines.Remove(co);
        }

        private static bool Ready(Coroutine co)
        {
            switch (co.waitFor)
            {
                case null:
                    return true;
                case WaitForSeconds _:
                    return Time.time + 1e-4f >= co.resumeAt;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                default:
                    // Any other yielded value, including a Coroutine, resumes the routine on the
                    // next frame, while Unity waits for a yielded Coroutine to finish first.
                    return true;
            }
        }
    }

    /// <summary>Finds and calls message methods (public or private) by name.</summary>
    internal static class Messages
    {
        private static readonly Dictionary<string, MethodInfo> cache = new Dictionary<string, MethodInfo>();

        internal static MethodInfo Find(Type type, string name, bool withArgument)
        {
            string key = type.FullName + "." + name + "." + withArgument;
            if (cache.TryGetValue(key, out var found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo best = null;
            for (var t = type; t != null && best == null; t = t.BaseType)
            {
                var candidates = t.GetMethods(flags | BindingFlags.DeclaredOnly).Where(m => m.Name == name).ToList();
                best = candidates.FirstOrDefault(m => m.GetParameters().Length == (withArgument ? 1 : 0))
                    ?? candidates.FirstOrDefault(m => m.GetParameters().Length == 0)
                    ?? candidates.FirstOrDefault(m => m.GetParameters().Length == 1);
            }
            cache[key] = best;
            return best;
        }

        internal static bool Invoke(Component target, string name, object arg, bool withArgument)
        {
            var m = Find(target.GetType(), name, withArgument);
            if (m == null)
            {
                return false;
            }
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? new object[0] : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                var result = m.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }
    }

    /// <summary>What the engine's serializer gives a new component's inspector fields.</summary>
    internal static class Serializer
    {
        internal static void ApplyDefaults(object target, int depth = 0)
        {
            foreach (var f in Cloner.SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null)
                {
                    continue;
                }
                var type = f.FieldType;
                if (type == typeof(string))
                {
                    f.SetValue(target, "");
                }
                else if (type.IsArray)
                {
                    f.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    f.SetValue(target, Activator.CreateInstance(type));
                }
                else if (depth < 7 && type.IsClass && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
                    && type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && !type.IsGenericType)
                {
                    var value = Activator.CreateInstance(type, true);
                    ApplyDefaults(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }
    }
}
