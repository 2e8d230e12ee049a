/*
 * Defines the delegate called when a download finishes, and a check run before each call.
 */
using UnityEngine;
using System;

public class DownloadImageCallback{
	public delegate int DownloadComplete(Texture2D tex, object[] @params);

	public static bool ValidateTargetOfCallback(Delegate callback)
	{
		if (callback == null)
		{
			return false;
		}
		var target = callback.Target;
		// A destroyed Unity object still has a non-null reference but converts to false; a static
		// method's null target passes.
		if (target is UnityEngine.Object && !(UnityEngine.Object)target)
		{
			Debug.LogError("[GetCharacterInfo] Validation: target callback has been destroyed.");
			return false;
		}

		return true;
	}
}
