// Stand-in for the Unity 4 engine (UnityEngine): the static services that the scripts call. The
// host sets the input each frame and reads what the scripts print or open through Debug.output.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// The game's target; MouseLook reads touches only there.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;

		public static void LoadLevel(int index)
		{
			Player.level_to_load = index;
		}

		/// <summary>
		/// The load happens at the end of the next frame.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Player.async_level = Player.scene_index(levelName);
			Player.load_operation = new AsyncOperation();
			return Player.load_operation;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit: the game would close");
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return prefs.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		}
	}

	/// <summary>
	/// Set by the host before each frame; mousePosition has its origin at the bottom left, as in
	/// Unity.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouse_down;
		public static bool mouse_up;
		public static KeyCode key_down;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouse_down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouse_up; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == key_down; }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>
	/// The host may seed it.
	/// </summary>
	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		/// <summary>
		/// The upper bound is excluded, as in Unity's int overload.
		/// </summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static TextWriter output = Console.Out;

		public static void Log(object message) { output.WriteLine(message); }
		public static void LogError(object message) { output.WriteLine("Error: " + message); }
	}

	public enum RuntimePlatform { Android }
	public enum ScreenOrientation { Portrait, LandscapeLeft }
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class HideInInspector : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
