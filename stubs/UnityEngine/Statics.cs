// Stand-in for the Unity engine's static services (Time, Input, Screen, Debug, Application, GUI,
// RenderSettings) and the attributes the scripts carry: not Unity's code. Debug and GUI write to
// the console; Input answers from the keys that the host holds.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public const float fixedDeltaTime = 0.02f;

		// Each frame is one fixed step long, so Update and FixedUpdate see the same time.
		public static float deltaTime { get { return fixedDeltaTime; } }
	}

	public enum KeyCode
	{
		A, D, Q, S, W, Z, F1, F2, F3
	}

	public static class Input
	{
		public static bool GetKey(KeyCode lKey)
		{
			return Host.Keys.Contains(lKey);
		}

		public static bool GetKeyDown(KeyCode lKey)
		{
			return Host.Keys.Contains(lKey) && !Host.maLastKeys.Contains(lKey);
		}
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Debug
	{
		public static void Log(object lMessage) { Console.WriteLine(lMessage); }
		public static void LogWarning(object lMessage) { Console.WriteLine("Warning: " + lMessage); }
		public static void LogError(object lMessage) { Console.WriteLine("Error: " + lMessage); }
	}

	public enum ThreadPriority
	{
		Low, BelowNormal, Normal, High
	}

	public class AsyncOperation
	{
		public float progress { get; internal set; }
	}

	public static class Application
	{
		static string mDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CityDrive");

		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;

		// A folder under the user's local application data; a test may point it elsewhere.
		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(mDataPath).FullName; }
			set { mDataPath = value; }
		}

		// The scene is loaded at the end of the frame; progress is 0 until then.
		public static AsyncOperation LoadLevelAsync(string lScene)
		{
			Host.mPendingScene = lScene;
			Host.mPendingLoad = new AsyncOperation();
			return Host.mPendingLoad;
		}
	}

	public static class RenderSettings
	{
		public static bool fog = true;
	}

	public static class GUI
	{
		public static string TextField(Rect lPosition, string lText)
		{
			Console.WriteLine(lText);
			return lText;
		}

		public static string TextArea(Rect lPosition, string lText)
		{
			return TextField(lPosition, lText);
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string lMenu)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type lType)
		{
		}
	}
}
