// Stand-in for Unity's runtime services: time, input, the device's PlayerPrefs (kept in
// memory), level loading through Application and SceneManager, the console log, Random, Mathf.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get { return Engine.delta; } }
	}

	public enum KeyCode { Escape }

	// What the host delivered, true for the one frame that follows.
	public static class Input
	{
		internal static KeyCode? key;
		internal static int mouse;

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown (KeyCode key) { return Input.key == key; }
		public static bool GetMouseButtonDown (int button) { return mouse == 1; }
		public static bool GetMouseButtonUp (int button) { return mouse == 2; }
	}

	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static string GetString (string key, string defaultValue = "") { return values.TryGetValue (key, out var v) && v is string s ? s : defaultValue; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.index; } }
		public static string loadedLevelName { get { return Engine.scene; } }
		public static void LoadLevel (string name) { Engine.pending = name; }
		public static void LoadLevel (int index) { Engine.pending = Engine.Name (index); }
	}

	// Its progress climbs to 0.9 over three frames; the scene loads at the end of the next one.
	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool allowSceneActivation;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Mathf
	{
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
		public static int Max (int a, int b) { return Math.Max (a, b); }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class HideInInspectorAttribute : Attribute
	{
	}
}
