using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh world: the engine stand-in reset, the game's statics cleared, the
/// example's scene built and its first frame run, as the program starts.
/// </summary>
public abstract class World
{
    protected World()
    {
        EngineHost.Reset();
        typeof(Evledex4Unity).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GlobalData.cache.Clear();
        Scene.Build();
        EngineHost.Step();
    }

    protected static bool Logged(string text)
    {
        return EngineHost.Log.Exists(l => l.Contains(text));
    }

    protected static int CountLogged(string text)
    {
        return EngineHost.Log.FindAll(l => l.Contains(text)).Count;
    }

    protected static void Tap(float x, float y)
    {
        EngineHost.Touch(x, y);
        EngineHost.Step();
    }
}
