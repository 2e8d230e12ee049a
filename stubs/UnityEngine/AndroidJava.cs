// Stand-in for the game engine's bridge to the phone's Java side: AndroidJavaClass and
// AndroidJavaObject call the C# class of the same full name (see stubs/Android) by reflection.
// Not the engine; plain C# for this project.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly Type type;
        internal readonly object instance;

        internal AndroidJavaObject(Type type, object instance)
        {
            this.type = type;
            this.instance = instance;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)Wrap(Invoke(methodName, instance, args), typeof(T));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(methodName, null, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)Wrap(Invoke(methodName, null, args), typeof(T));
        }

        public T GetStatic<T>(string fieldName)
        {
            var member = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            object value = member != null ? member.GetValue(null) : type.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null);
            return (T)Wrap(value, typeof(T));
        }

        /// <summary>
        /// Dispose does nothing here, since there is no Java reference to release, while Unity's
        /// releases the object's reference on the Java side.
        /// </summary>
        public void Dispose()
        {
        }

        private object Invoke(string methodName, object target, object[] args)
        {
            var flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            // A method is chosen by name and argument count only, taking the first match, while
            // Unity builds a JNI signature from the argument types.
            var method = type.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null)
            {
                throw new MissingMethodException(type.FullName, methodName);
            }
            var ps = method.GetParameters();
            var converted = args.Select((a, i) => Convert(Unwrap(a), ps[i].ParameterType)).ToArray();
            return method.Invoke(target, converted);
        }

        private static object Unwrap(object a)
        {
            return a is AndroidJavaObject j ? j.instance : a;
        }

        private static object Convert(object a, Type to)
        {
            return a == null || to.IsInstanceOfType(a) ? a : System.Convert.ChangeType(a, to);
        }

        private static object Wrap(object value, Type wanted)
        {
            if (value == null || value is AndroidJavaObject || !typeof(AndroidJavaObject).IsAssignableFrom(wanted))
            {
                return value;
            }
            return new AndroidJavaObject(value.GetType(), value);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(Resolve(className), null)
        {
        }

        internal static Type Resolve(string className)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(className, false))
                .FirstOrDefault(t => t != null);
            if (type == null)
            {
                throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
            }
            return type;
        }
    }
}
