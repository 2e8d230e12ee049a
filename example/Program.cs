// The host: builds the scene, starts it, then does the engine's part for typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The scene is built and the engine stepped once before the first command is read. The loop
    /// ends when ReadLine returns null at end of input.
    /// </summary>
    public static void Main()
    {
        Scene.Build();
        EngineHost.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>Runs one command line of the example's language.</summary>
    public static void Run(string line)
    {
        // Text from the first '#' on is dropped, and a null separator splits on any whitespace
        // with empty entries removed. So "tap  100 200 # fire" gives tap, 100, 200.
        int hash = line.IndexOf('#');
        var words = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank and comment-only lines print nothing, not even the echo.
        if (words.Length == 0)
        {
            return;
        }
        Console.WriteLine("> " + string.Join(" ", words));
        try
        {
            // A command with too few words throws IndexOutOfRangeException. The catch below prints
            // it as an error, and the read loop goes on.
            switch (words[0])
            {
                case "tap":
                    EngineHost.Touch(Number(words[1]), Number(words[2]));
                    EngineHost.Step();
                    break;
                case "wait":
                    EngineHost.Run(Number(words[1]));
                    break;
                case "call":
                    Call(words[1], words[2], words.Skip(3).ToArray());
                    break;
                case "set":
                    Member(words[1], words[2], words[3]);
                    break;
                case "get":
                    // A null value makes Member read the path instead of writing it.
                    Console.WriteLine(words[2] + " = " + Show(Member(words[1], words[2], null)));
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            // An exception thrown inside a method called through reflection arrives wrapped in
            // TargetInvocationException; its inner exception carries the game's own message.
            Console.WriteLine("error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message);
        }
    }

    private static float Number(string s)
    {
        // Invariant culture makes "0.5" parse the same under any machine locale. Text that is not
        // a number throws FormatException, which Run reports.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>The scene object's components, or the class's static Instance/instance.</summary>
    private static object[] Targets(string name)
    {
        // A scene object wins over a class of the same name. It yields the GameObject first and
        // then its components, and Call and Member try them in that order.
        var go = EngineHost.FindAny(name);
        if (go != null)
        {
            return go.GetComponents<Component>().Cast<object>().Prepend(go).ToArray();
        }
        var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false)).FirstOrDefault(t => t != null);
        if (type == null)
        {
            throw new ArgumentException("no scene object or class named " + name);
        }
        // FlattenHierarchy also finds a public static Instance declared on a base class. The
        // property is checked before the field, and "Instance" before "instance".
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        var prop = type.GetProperty("Instance", flags) ?? type.GetProperty("instance", flags);
        var field = type.GetField("Instance", flags) ?? type.GetField("instance", flags);
        object instance = prop != null ? prop.GetValue(null) : field?.GetValue(null);
        // With no such member, or with its value still null, the Type itself is returned, so only
        // static members can be reached.
        return instance != null ? new[] { instance } : new object[] { type };
    }

    private static void Call(string name, string method, string[] args)
    {
        foreach (var target in Targets(name))
        {
            var type = target as Type ?? target.GetType();
            var flags = BindingFlags.Public | (target is Type ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.Static);
            // Overloads with at least as many parameters as words are tried fewest-first, and
            // OrderBy is stable for equal lengths. For example, "5" tried on M(bool) fails
            // bool.Parse, and the next one-parameter overload, such as M(int), is tried.
            var methods = type.GetMethods(flags).Where(m => m.Name == method && m.GetParameters().Length >= args.Length)
                .OrderBy(m => m.GetParameters().Length).ToList();
            foreach (var m in methods)
            {
                object[] values;
                if (!TryConvert(m.GetParameters(), args, out values))
                {
                    continue;
                }
                // Static methods found on an instance target are invoked without it. An exception
                // from the method itself is not caught here, so Run prints it and no other
                // overload is tried.
                var result = m.Invoke(m.IsStatic ? null : target, values);
                if (m.ReturnType != typeof(void))
                {
                    Console.WriteLine(method + " returned " + Show(result));
                }
                return;
            }
        }
        throw new ArgumentException(name + " has no method " + method + " taking " + args.Length + " argument(s)");
    }

    private static bool TryConvert(ParameterInfo[] ps, string[] args, out object[] values)
    {
        values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            if (i >= args.Length)
            {
                // A left-out trailing parameter takes its declared default, a printing delegate
                // for callback types, or null. For a value-type parameter, reflection turns null
                // into a zero-initialized value.
                values[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue
                    : typeof(Delegate).IsAssignableFrom(ps[i].ParameterType) ? Printer(ps[i]) : null;
                continue;
            }
            try
            {
                values[i] = Convert(args[i], ps[i].ParameterType);
            }
            catch (Exception)
            {
                // A word that fails to convert rejects this overload only, and Call moves on to
                // the next.
                return false;
            }
        }
        return true;
    }

    private static object Convert(string text, Type type)
    {
        if (type == typeof(string) || type == typeof(object))
        {
            return text;
        }
        if (type.IsEnum)
        {
            return Enum.Parse(type, text, true);
        }
        if (type == typeof(bool))
        {
            return bool.Parse(text);
        }
        if (type.IsArray)
        {
            // Items are split on commas and converted one by one, so "1,2,3" for an int[] gives
            // three ints. No spaces are possible because Run split on them.
            var items = text.Split(',');
            var array = Array.CreateInstance(type.GetElementType(), items.Length);
            for (int i = 0; i < items.Length; i++)
            {
                array.SetValue(Convert(items[i], type.GetElementType()), i);
            }
            return array;
        }
        if (type == typeof(Vector3) || type == typeof(Vector2))
        {
            // "1,2" gives (1, 2, 0) before narrowing to Vector2; a third number sets z for a
            // Vector3.
            var n = text.Split(',').Select(Number).ToArray();
            var v = new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
            return type == typeof(Vector3) ? (object)v : (Vector2)v;
        }
        if (typeof(UnityEngine.Object).IsAssignableFrom(type))
        {
            // A Unity object parameter takes a scene object's name: it gives either the GameObject
            // itself or that object's component of the parameter's type.
            var go = EngineHost.FindAny(text);
            return type == typeof(GameObject) ? (object)go : go.GetComponent(type);
        }
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>A delegate for a left-out callback parameter: prints its name and arguments.</summary>
    private static Delegate Printer(ParameterInfo p)
    {
        var invoke = p.ParameterType.GetMethod("Invoke");
        var args = invoke.GetParameters().Select(a => Expression.Parameter(a.ParameterType, a.Name)).ToArray();
        var print = Expression.Call(typeof(Program).GetMethod(nameof(PrintCall), BindingFlags.NonPublic | BindingFlags.Static),
            Expression.Constant(p.Name), Expression.NewArrayInit(typeof(object), args.Select(a => Expression.Convert(a, typeof(object)))));
        // After printing, the delegate returns the default of the return type, or nothing for
        // void. For example, a left-out Action<int> named onDone invoked with 3 prints
        // "onDone(3)".
        return Expression.Lambda(p.ParameterType, Expression.Block(print, Expression.Default(invoke.ReturnType)), args).Compile();
    }

    private static void PrintCall(string name, object[] args)
    {
        Console.WriteLine(name + "(" + string.Join(", ", args.Select(Show)) + ")");
    }

    /// <summary>Reads a dotted member path; with a value, sets its last member.</summary>
    private static object Member(string name, string path, string value)
    {
        // Only the first target that has a member named by the path's first part is used.
        var parts = path.Split('.');
        foreach (var target in Targets(name))
        {
            if (Find(target, parts[0]) == null)
            {
                continue;
            }
            if (value != null)
            {
                Set(target, parts, 0, value);
                return null;
            }
            object current = target;
            foreach (var part in parts)
            {
                current = Get(current, part);
            }
            return current;
        }
        throw new ArgumentException(name + " has no member " + parts[0]);
    }

    /// <summary>Sets the member at parts[i..]; a struct met on the way is written back to its owner.</summary>
    private static void Set(object target, string[] parts, int i, string value)
    {
        var member = Find(target, parts[i]);
        object next;
        if (i == parts.Length - 1)
        {
            next = Convert(value, member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType);
        }
        else
        {
            // Reading a struct member gives a boxed copy, so after the recursive set the copy must
            // be written back. For "set PlayerCamera transform.position.x 5", x is set in the
            // boxed Vector3 and written back through position. Transform is a class, so the chain
            // stops there.
            next = Get(target, parts[i]);
            Set(next, parts, i + 1, value);
            if (!next.GetType().IsValueType)
            {
                return;
            }
        }
        object instance = target is Type ? null : target;
        if (member is FieldInfo field)
        {
            field.SetValue(instance, next);
        }
        else
        {
            ((PropertyInfo)member).SetValue(instance, next);
        }
    }

    private static MemberInfo Find(object target, string member)
    {
        var type = target as Type ?? target.GetType();
        // Fields are tried before properties, public or not; private members declared on a base
        // class are not found.
        const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        return (MemberInfo)type.GetField(member, flags) ?? type.GetProperty(member, flags);
    }

    private static object Get(object target, string member)
    {
        var m = Find(target, member) ?? throw new ArgumentException("no member " + member);
        object instance = target is Type ? null : target;
        return m is FieldInfo f ? f.GetValue(instance) : ((PropertyInfo)m).GetValue(instance);
    }

    private static string Show(object value)
    {
        // Strings are enumerable but print as text. Other collections print bracketed and
        // recursively, for example a List<int> of 1 and 2 as "[1, 2]".
        if (value is System.Collections.IEnumerable list && !(value is string))
        {
            return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
        }
        return value == null ? "null" : System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
