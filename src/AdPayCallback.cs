/*
 * Receives payment results as comma-separated strings delivered to a persistent scene object and
 * passes the parsed pay id to one pending callback. Awake publishes the instance and keeps its
 * GameObject across scene loads, and the callback is dropped after it fires once.
 */
using System;
using UnityEngine;

public class AdPayCallback : MonoBehaviour
{
    System.Action<int> callback;
    private static AdPayCallback mInstance;

    public static AdPayCallback Instance { get { return mInstance; } }

    void  Awake()
    {
        Debug.Log("+++AdPayCallback Awake: ");
        mInstance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public void handleResult(string result)
    {
        Debug.Log("+++AdPayCallback handleResult: " + result);
        if (!string.IsNullOrEmpty(result))
        {
            var parts = result.Split(',');
            // For "1,5,abc" the first field is "1", so the callback gets 5; any other first field
            // is ignored.
            if (parts[0].Equals("1"))
            {
                Debug.Log("+++AdPayCallback payid : " + parts[1]);
                Debug.Log("+++AdPayCallback payStr : " + parts[2]);

                if (callback != null)
                {
                    callback(int.Parse(parts[1]));
                    // Cleared so a repeated result cannot reward twice.
                    callback = null;
                }
            }
        }
    }

    public void SetCallback(System.Action<int> action)
    {
        callback = action;

        //test
        if (Evledex4Unity.Instance.isDebug)
        {
            // In debug mode the callback fires at once with the string stored by Pay(int, string);
            // int.Parse throws if it is not an integer.
            callback(int.Parse(Evledex4Unity.Instance.debugPayStr));
        }
    }
}
