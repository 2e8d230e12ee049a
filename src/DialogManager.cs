/*
 * Show records the open dialog and its params on the singleton and, for a message dialog with a
 * MsgDialogParam, puts its text on screen. OnOk reads the params before OnClose clears them, then
 * runs the callback. A callback that opens another dialog therefore keeps that dialog open.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one dialog at a time. The message dialog shows its text; its OK runs the callback and
/// closes it.
/// </summary>
public class DialogManager : SingletonMono<DialogManager>
{
    public Text textMessage;
    public DialogIndex currentDialog = DialogIndex.None;
    public DialogParam currentParam;

    public static void Show(DialogIndex index, DialogParam param = null)
    {
        DialogManager manager = SingletonMono<DialogManager>.instance;
        manager.currentDialog = index;
        manager.currentParam = param;
        MsgDialogParam msgParam = param as MsgDialogParam;
        // Any other dialog, or a null or non-message param, leaves the shown text as it was.
        if (index == DialogIndex.MsgDialog && msgParam != null)
        {
            manager.textMessage.text = msgParam.msg;
        }
        Debug.Log("Dialog " + index + (msgParam != null ? ": " + msgParam.msg : ""));
    }

    public void OnOk()
    {
        MsgDialogParam msgParam = currentParam as MsgDialogParam;
        OnClose();
        if (msgParam != null && msgParam.cb != null)
        {
            msgParam.cb();
        }
    }

    public void OnClose()
    {
        currentDialog = DialogIndex.None;
        currentParam = null;
        textMessage.text = "";
    }
}

public class DialogParam
{
}

public class MsgDialogParam : DialogParam
{
    public string msg;
    public System.Action cb;
}

public class RewardDialogParam : DialogParam
{
    public int rewardid;
    public int number;
}
