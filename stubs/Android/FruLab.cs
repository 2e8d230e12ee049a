// Stand-in for the game's Java ad library (doct.aunt.FruLab) on the phone: no ad network here.
// Each call prints what the phone would show; a video "plays" and reports success ("1") to the
// handle object, and the video icon's rectangle is kept for tap checks. Not the Java library.
using com.unity3d.player;
using UnityEngine;

namespace doct.aunt
{
    public static class FruLab
    {
        private static string handleName;
        private static string iconName;
        private static int iconX, iconY, iconW, iconH;

        static FruLab()
        {
            Engine.Resetting += () =>
            {
                handleName = null;
                iconName = null;
            };
        }

        private static void Show(string what)
        {
            EngineHost.Print("[java ad] " + what);
        }

        public static void init(object activity)
        {
            Show("init");
        }

        public static void setHandleName(object activity, string name)
        {
            handleName = name;
            Show("setHandleName " + name);
        }

        public static void showFullAd(object activity, string type)
        {
            Show("full ad " + type);
        }

        /// <summary>The video plays to its end, then the handle object hears "1".</summary>
        public static void showVideo(object activity, string type)
        {
            Show("video " + type + " played");
            UnityPlayer.UnitySendMessage(handleName, "handleResult", "1");
        }

        public static void shareFb(object activity)
        {
            Show("share to Facebook");
        }

        public static void showExitDialog(object activity, string msg)
        {
            Show("exit dialog: " + msg);
        }

        public static void toast(string msg)
        {
            Show("toast: " + msg);
        }

        public static void showAlertDialog(string msg)
        {
            Show("alert: " + msg);
        }

        public static void showVideoIcon(string img, string position, int x, int y, int w, int h, bool animation)
        {
            iconName = img;
            iconX = x;
            iconY = y;
            iconW = w;
            iconH = h;
            Show("video icon " + img + " at " + x + "," + y + " size " + w + "x" + h);
        }

        public static void hiddenVideoIcon()
        {
            iconName = null;
            Show("video icon hidden");
        }

        /// <summary>True when the point is inside the shown icon's rectangle.</summary>
        public static bool checkVideoIconClick(float x, float y)
        {
            return iconName != null && x >= iconX && x <= iconX + iconW && y >= iconY && y <= iconY + iconH;
        }
    }
}
