// Stand-in for the Unity engine: Application, Time, Screen and Debug, backed by the stand-in's Runtime.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath { get { return Runtime.DataPath; } }
		public static string streamingAssetsPath { get { return Runtime.DataPath + "/StreamingAssets"; } }
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(Runtime.PersistentDataPath); return Runtime.PersistentDataPath; }
		}
		// The scripts run as in the editor's play mode.
		public static RuntimePlatform platform { get { return RuntimePlatform.OSXEditor; } }
		public static bool isEditor { get { return true; } }
		public static bool isPlaying { get { return true; } }
		public static bool runInBackground { get; set; }
		public static int loadedLevel { get { return Runtime.loadedLevel; } }
		public static string loadedLevelName { get { return Runtime.loadedLevelName; } }

		// Levels load at the end of the frame, as in Unity.
		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Runtime.Levels.Count) LoadLevel(Runtime.Levels[index]);
			else Debug.LogError("Level " + index + " couldn't be loaded because it is not in Runtime.Levels");
		}
		// A name not in the level list (matched without regard to case) logs an error and loads nothing.
		public static void LoadLevel(string name) { Runtime.RequestLevel(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			return Runtime.RequestLevel(name, op) ? op : null;
		}
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void Quit() { Runtime.Quit(); }
	}

	// A fixed frame step (Runtime.FrameTime) so that runs repeat exactly.
	public static class Time
	{
		public static float time { get { return (float)Runtime.time; } }
		public static float deltaTime { get { return Runtime.FrameTime * Runtime.timeScale; } }
		public static float fixedDeltaTime { get { return deltaTime; } }
		public static float timeScale { get { return Runtime.timeScale; } set { Runtime.timeScale = Math.Max(0f, value); } }
		public static float realtimeSinceStartup { get { return Runtime.frame * Runtime.FrameTime; } }
		public static int frameCount { get { return Runtime.frame; } }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static bool fullScreen { get; set; }
		// The display's own size (Runtime.Display), whatever the window's.
		public static Resolution currentResolution { get { return Runtime.Display; } }
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width; Screen.height = height; fullScreen = fullscreen;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Runtime.Log(LogType.Log, message); }
		public static void LogWarning(object message) { Runtime.Log(LogType.Warning, message); }
		public static void LogError(object message) { Runtime.Log(LogType.Error, message); }
		public static void LogException(Exception exception) { Runtime.Log(LogType.Exception, exception); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
