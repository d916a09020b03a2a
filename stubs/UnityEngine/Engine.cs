// Stand-in for the Unity player loop, for the host program: it builds scenes, runs frames
// (Start, Update, Invoke, services' answers, coroutines, in that order), loads scenes at the end of a frame and
// resets the world. Exceptions in the game's code are logged and the frame goes on, as in Unity.
using System.Collections;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<(double due, MonoBehaviour owner, string method)> invokes = new List<(double, MonoBehaviour, string)> ();
		static List<Routine> routines = new List<Routine> ();
		// What outside services answer, in the next frame.
		internal static List<Action> answers = new List<Action> ();
		static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static double now;
		internal static float delta;
		static int frame;
		static bool building;
		internal static string scene, pending;
		internal static AsyncOperation loading;

		public static IReadOnlyList<GameObject> Objects { get { return objects; } }
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values; } }
		internal static int index { get { return scenes.FindIndex (s => s.name == scene); } }
		internal static string Name (int i) { return scenes [i].name; }

		public static void Reset ()
		{
			foreach (var g in objects.ToList ())
				if (g.transform.parent == null)
					Object.Destroy (g);
			invokes.Clear ();
			routines.Clear ();
			answers.Clear ();
			scenes.Clear ();
			now = frame = 0;
			scene = pending = null;
			loading = null;
			PlayerPrefs.DeleteAll ();
			Advertisement.isInitialized = false;
			GoogleIABManager.Reset ();
			Prime31.PlayGameServices.Reset ();
		}

		public static void AddScene (string name, Action build) { scenes.Add ((name, build)); }

		// Builds objects and wires their fields before any of them wakes.
		public static void Build (Action build)
		{
			int first = objects.Count;
			building = true;
			build ();
			building = false;
			foreach (var g in objects.Skip (first).ToList ())
				Refresh (g);
		}

		public static void Load (string name)
		{
			foreach (var g in objects.ToList ())
				if (g.transform.parent == null && !g.keep)
					Object.Destroy (g);
			scene = name;
			loading = null;
			Build (scenes.First (s => s.name == name).build);
		}

		public static void Press (KeyCode key) { Input.key = key; }

		public static void Mouse (bool down, float x)
		{
			Input.mouse = down ? 1 : 2;
			Input.mousePosition = new Vector3 (x, 300, 0);
		}

		public static void Step (float dt)
		{
			frame++;
			now += dt;
			delta = dt;
			if (loading != null)
			{
				if (loading.progress >= 0.9f && loading.allowSceneActivation)
					pending = loading.scene;
				loading.progress = Math.Min (0.9f, loading.progress + 0.3f);
			}
			StartPending ();
			foreach (var m in Live ().Where (m => m.started))
				if (m.on)
					Call (m, "Update");
			foreach (var job in invokes.Where (j => j.due <= now + 1e-4).ToList ())
			{
				invokes.Remove (job);
				if (job.owner)
					Call (job.owner, job.method);
			}
			while (answers.Count > 0)
			{
				var answer = answers [0];
				answers.RemoveAt (0);
				answer ();
			}
			foreach (var r in routines.ToList ())
				if (r.frame < frame && now >= r.until - 1e-4)
					Resume (r);
			Input.key = null;
			Input.mouse = 0;
			if (pending != null)
			{
				string next = pending;
				pending = null;
				Load (next);
			}
		}

		// Start for each live script that has not had it; input reaches a new scene after these.
		public static void StartPending ()
		{
			foreach (var m in Live ().Where (m => !m.started))
				if (m.on)
				{
					m.started = true;
					Call (m, "Start");
				}
		}

		static List<MonoBehaviour> Live () { return objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().Where (m => m.on).ToList (); }

		// Awake and OnEnable as an object becomes active, OnDisable as it stops being so.
		internal static void Refresh (GameObject g)
		{
			if (building)
				return;
			foreach (var m in g.components.OfType<MonoBehaviour> ().ToList ())
			{
				bool live = g.activeInHierarchy && !m.destroyed;
				if (live && !m.awoken)
				{
					m.awoken = true;
					Call (m, "Awake");
				}
				if (live && !m.on)
				{
					m.on = true;
					Call (m, "OnEnable");
				}
				else if (!live && m.on)
				{
					m.on = false;
					Call (m, "OnDisable");
				}
			}
			foreach (Transform child in g.transform)
				Refresh (child.gameObject);
		}

		internal static void Resume (Routine r)
		{
			routines.Remove (r);
			if (!r.owner || !r.owner.gameObject.activeInHierarchy)
				return;
			try
			{
				if (!r.body.MoveNext ())
					return;
			}
			catch (Exception e)
			{
				Debug.LogError ("Exception: " + e);
				return;
			}
			r.frame = frame;
			r.until = now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add (r);
		}

		// Calls a method by name, converting the value to its parameter's type.
		internal static void Call (Component c, string method, object value = null)
		{
			var m = c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where (x => x.Name == method && x.GetParameters ().Length <= (value == null ? 0 : 1))
				.OrderByDescending (x => x.GetParameters ().Length).FirstOrDefault ();
			if (m == null)
				return;
			var ps = m.GetParameters ();
			try
			{
				m.Invoke (c, ps.Length == 0 ? null : new [] { Convert.ChangeType (value, ps [0].ParameterType) });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError ("Exception: " + e.InnerException);
			}
		}
	}
}
