// Stand-in for the game engine's GameObject: components, activation, messages and lookups.
// Not the engine; plain C# for this project.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver,
    }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool dontDestroy;
        internal bool isPrefab;
        private Transform transformValue;

        /// <summary>
        /// Any string can be stored here, unlike Unity, where setting a tag that is not defined in
        /// the tag manager throws.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, null, false)
        {
        }

        internal GameObject(string name, Type transformType, bool clone)
        {
            this.name = name;
            transformValue = (Transform)Activator.CreateInstance(transformType ?? typeof(Transform), true);
            transformValue.gameObject = this;
            components.Add(transformValue);
            isPrefab = !clone && EngineHost.buildingPrefab;
            Engine.Register(this);
        }

        public Transform transform
        {
            get { return transformValue; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.activeSelfValue)
                    {
                        return false;
                    }
                }
                return !destroyed;
            }
        }

        public bool CompareTag(string tag)
        {
            // This is a plain string comparison, so a tag that is not defined simply gives false;
            // Unity logs an error for an undefined tag.
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue)
            {
                return;
            }
            if (!value)
            {
                Engine.DisableTree(this);
                activeSelfValue = false;
            }
            else
            {
                activeSelfValue = true;
                if (activeInHierarchy)
                {
                    Engine.AwakeTree(this);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.m_Type0) == null)
                {
                    AddComponent(req.m_Type0);
                }
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return ReplaceTransform(type);
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Serializer.ApplyDefaults(c);
            components.Add(c);
            if (activeInHierarchy && !isPrefab)
            {
                Engine.Wake(c);
            }
            return c;
        }

        private Transform ReplaceTransform(Type type)
        {
            if (type.IsInstanceOfType(transformValue))
            {
                return transformValue;
            }
            var old = transformValue;
            var t = (Transform)Activator.CreateInstance(type, true);
            t.gameObject = this;
            old.CopyLocalTo(t);
            var parent = old.parent;
            foreach (var child in old.children.ToList())
            {
                child.SetParent(t, false);
            }
            old.SetParent(null, false);
            transformValue = t;
            components[components.IndexOf(old)] = t;
            t.SetParent(parent, false);
            return t;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeSelfValue)
            {
                return;
            }
            found.AddRange(go.GetComponents<T>());
            foreach (var child in go.transform.children)
            {
                Collect(child.gameObject, includeInactive, found);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Messages.Invoke(c, methodName, value, value != null);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>Finds an active scene object by name.</summary>
        public static GameObject Find(string name)
        {
            // The name is matched whole, so a name containing '/' is not read as a path down the
            // hierarchy as Unity's Find does.
            return Engine.SceneObjects().FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            return Engine.SceneObjects().FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
        }

    }
}
