/*
 * Captures Screenshot.png when the component starts and builds a path to that name under
 * persistentDataPath.
 */
using UnityEngine;
using System.IO;

namespace VoxelBusters.NativePlugins.Demo
{
	public class Utility : MonoBehaviour 
	{
		private void Start () 
		{
			ScreenCapture.CaptureScreenshot("Screenshot.png");
		}
		
		public static string GetScreenshotPath()
		{
			return Path.Combine(Application.persistentDataPath, "Screenshot.png");
		}
	}
}
