// Stand-in for the game's Java payment library (doct.aunt.DriLab). There is no store here: every
// charge is answered unpaid ("0,id,unpaid"); it never reports a purchase. Not the Java library.
using com.unity3d.player;
using UnityEngine;

namespace doct.aunt
{
    public static class DriLab
    {
        private static string handleName;

        static DriLab()
        {
            Engine.Resetting += () => handleName = null;
        }

        public static void onCreate(object activity)
        {
            EngineHost.Print("[java pay] onCreate");
        }

        public static void setHandleName(string name)
        {
            handleName = name;
            EngineHost.Print("[java pay] setHandleName " + name);
        }

        public static void doCharge(int id)
        {
            doCharge(id, "");
        }

        public static void doCharge(int id, string str)
        {
            EngineHost.Print("[java pay] charge " + id + " " + str + ": unpaid");
            UnityPlayer.UnitySendMessage(handleName, "handleResult", "0," + id + ",unpaid");
        }
    }
}
