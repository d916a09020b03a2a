// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): components, the parent/child hierarchy, activation and messages by name.
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Dead (Object o) { return (object)o == null || o.destroyed; }

		// As in Unity, a destroyed object compares equal to null and tests false.
		public static bool operator == (Object a, Object b) { return Dead (a) ? Dead (b) : (object)a == b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Dead (o); }
		public override bool Equals (object o) { return base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// The object is destroyed at once, so it is disabled and detached right away, unlike
		/// Unity, which delays destruction to the end of the current frame.
		/// </summary>
		public static void Destroy (Object o) { if (o) o.Kill (); }

		internal virtual void Kill () { destroyed = true; }

		public static void DontDestroyOnLoad (Object o) { ((o as Component)?.gameObject ?? (GameObject)o).keep = true; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true, keep;
		public Transform transform;
		public string tag = "Untagged";

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (active != value)
			{
				active = value;
				Engine.Refresh (this);
			}
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			Engine.Refresh (this);
			return c;
		}

		// Calls the method of that name on every component, private ones too.
		public void SendMessage (string methodName, object value = null)
		{
			// A component without the method is skipped in silence, unlike Unity, whose default
			// RequireReceiver option logs an error when no component takes the message.
			foreach (var c in components.ToArray ())
				Engine.Call (c, methodName, value);
		}

		internal override void Kill ()
		{
			active = false;
			Engine.Refresh (this);
			foreach (Transform child in transform)
				child.gameObject.Kill ();
			foreach (var c in components)
				c.destroyed = true;
			transform.parent = null;
			destroyed = true;
			Engine.objects.Remove (this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		/// <summary>
		/// Only the getter is overridden, so setting a component's name stores a value this getter
		/// never reads, unlike Unity, which renames the GameObject.
		/// </summary>
		public override string name { get { return gameObject.name; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }

		internal override void Kill ()
		{
			if (this is MonoBehaviour m && m.on)
			{
				m.on = false;
				Engine.Call (m, "OnDisable");
			}
			destroyed = true;
			gameObject.components.Remove (this);
		}
	}

	// Positions add up the parents' positions; rotation and scale stay each object's own.
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform> ();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				_parent?.children.Remove (this);
				_parent = value;
				value?.children.Add (this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform GetChild (int index) { return children [index]; }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		// Moves along the object's own axes.
		public void Translate (Vector3 translation) { localPosition = localPosition + localRotation * translation; }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, on, started;

		public static void print (object message) { Debug.Log (message); }

		public void Invoke (string methodName, float time) { Engine.invokes.Add ((Engine.now + time, this, methodName)); }

		public void StartCoroutine (IEnumerator routine) { Engine.Resume (new Engine.Routine { owner = this, body = routine }); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
