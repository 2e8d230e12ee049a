// Stand-in for the phone's Java side that the engine provides: the current activity and
// UnitySendMessage, which reaches a scene object at the start of the next frame, as on a phone.
// Not Android; plain C# for this project.
using UnityEngine;

namespace android.app
{
    public class Activity
    {
        private readonly android.view.Window window = new android.view.Window();

        public android.view.Window getWindow()
        {
            return window;
        }
    }
}

namespace android.view
{
    public class Window
    {
    }
}

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static readonly android.app.Activity currentActivity = new android.app.Activity();

        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            EngineHost.QueueFromJava(() =>
            {
                var target = GameObject.Find(objectName);
                if (target == null)
                {
                    Debug.Log("[java] UnitySendMessage: no object " + objectName);
                    return;
                }
                target.SendMessage(methodName, message);
            });
        }
    }
}
