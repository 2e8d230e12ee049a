// Stand-in for the game engine's Component, Behaviour and MonoBehaviour (coroutines included).
// Not the engine; plain C# for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public partial class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject != null ? gameObject.name : base.name; }
            set
            {
                if (gameObject != null)
                {
                    gameObject.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        /// <summary>Engine work of a built-in component after each FixedUpdate (physics).</summary>
        internal virtual void EngineFixedStep()
        {
        }

        /// <summary>Engine work of a built-in component after each LateUpdate (rendering).</summary>
        internal virtual void EngineLateStep()
        {
        }
    }

    public partial class Behaviour : Component
    {
        internal bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            // The setter only stores the flag, while Unity calls OnEnable or OnDisable when
            // enabled changes on an active object.
            set { enabledValue = value; }
        }

    }

    public class Coroutine : YieldInstruction
    {
        internal readonly string methodName;
        internal readonly IEnumerator routine;
        internal object waitFor;
        internal float resumeAt;
        internal bool done;

        internal Coroutine(IEnumerator routine, string methodName)
        {
            this.routine = routine;
            this.methodName = methodName;
        }
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartRoutine(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName, value != null);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var args = m.GetParameters().Length == 1 ? new[] { value } : new object[0];
            return StartRoutine((IEnumerator)m.Invoke(this, args), methodName);
        }

        private Coroutine StartRoutine(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(routine, methodName);
            coroutines.Add(co);
            Engine.StepCoroutine(this, co);
            return co;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var co in coroutines.Where(c => c.methodName == methodName).ToList())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        public void StopAllCoroutines()
        {
            foreach (var co in coroutines)
            {
                co.done = true;
            }
            coroutines.Clear();
        }

    }
}
