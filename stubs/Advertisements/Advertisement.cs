// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network here; it only
// remembers that it was started. Not the SDK.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public static class Advertisement
    {
        private static bool initialized;

        static Advertisement()
        {
            Engine.Resetting += () => initialized = false;
        }

        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            EngineHost.Print("[ads sdk] Initialize " + gameId + " testMode=" + testMode);
        }

        /// <summary>True once initialized.</summary>
        public static bool IsReady()
        {
            return initialized;
        }
    }
}
