// Stand-in for the game engine's UnityEngine.Object: names, destruction (a destroyed object
// compares equal to null), lookups and Instantiate. Not the engine; plain C# for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        internal bool destroyed;
        private string objName = "";

        public virtual string name
        {
            get { return objName; }
            set { objName = value ?? ""; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && destroyed);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static void Destroy(Object obj)
        {
            if (obj)
            {
                Engine.QueueDestroy(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj)
            {
                Engine.DestroyNow(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go)
            {
                // A child object here marks its root instead; Unity logs a warning when given an
                // object that is not a root.
                go.transform.root.gameObject.dontDestroy = true;
            }
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                foreach (var c in go.components)
                {
                    if (type.IsInstanceOfType(c) && !c.destroyed)
                    {
                        found.Add(c);
                    }
                }
            }
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Clone(original, null, position, rotation);
        }

    }

    /// <summary>
    /// Copies a GameObject tree the way the engine's serializer does: components are new objects
    /// that get the inspector fields of the originals; references into the copied tree point at the
    /// copy, and [Serializable] field objects are copied, not shared.
    /// </summary>
    internal static class Cloner
    {
        public static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (!original)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject root = original as GameObject ?? (original as Component)?.gameObject;
            if (root == null)
            {
                return CloneAsset(original);
            }
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(root, map);
            copy.name = root.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component src && !(pair.Key is Transform))
                {
                    CopyFields(src, pair.Value, map);
                }
            }
            var t = copy.transform;
            t.SetParent(parent, false);
            t.position = position ?? root.transform.position;
            t.rotation = rotation ?? root.transform.rotation;
            Engine.AwakeTree(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        private static Object CloneAsset(Object original)
        {
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<object, object>());
            copy.name = original.name + "(Clone)";
            return copy;
        }

        private static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.transform.GetType() == typeof(Transform) ? null : src.transform.GetType(), true);
            go.activeSelfValue = src.activeSelf;
            go.tag = src.tag;
            map[src] = go;
            map[src.transform] = go.transform;
            src.transform.CopyLocalTo(go.transform);
            foreach (var c in src.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = go;
                nc.name = c.name;
                if (c is Behaviour b)
                {
                    ((Behaviour)nc).enabledValue = b.enabledValue;
                }
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in src.transform.children.ToList())
            {
                var childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(go.transform, false);
            }
            return go;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Compiler-generated backing fields are skipped even when marked [field:
                    // SerializeField], which Unity does serialize.
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute)))
                    {
                        continue;
                    }
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                    {
                        yield return f;
                    }
                }
            }
        }

        private static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in SerializedFields(src.GetType()))
            {
                f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
            }
        }

        private static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null)
            {
                return null;
            }
            if (v is Object uo)
            {
                return map.TryGetValue(uo, out var mapped) ? mapped : uo;
            }
            var type = v.GetType();
            // Delegates are handed over as the same reference, so the clone shares them; Unity
            // does not serialize delegate fields.
            if (type.IsPrimitive || type.IsEnum || v is string || v is Delegate || depth > 10)
            {
                return v;
            }
            if (v is Array arr)
            {
                var na = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    na.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                }
                return na;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v)
                {
                    nl.Add(CopyValue(e, map, depth + 1));
                }
                return nl;
            }
            if (!type.IsValueType && type.IsDefined(typeof(SerializableAttribute), false) && !type.IsGenericType)
            {
                var copy = Activator.CreateInstance(type, true);
                foreach (var f in SerializedFields(type))
                {
                    f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
                }
                return copy;
            }
            // Any other reference type, such as a Dictionary or a class without [Serializable], is
            // shared between original and clone; Unity does not serialize such fields, so its
            // clone keeps whatever the new component was constructed with.
            return v;
        }
    }
}
