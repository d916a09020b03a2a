// Stand-in for iTween (outside code): each call adds a tween to its target that waits its
// delay, then moves the value in a straight line over its time, sends onupdate each frame,
// lands on the end value, sends oncomplete and removes itself. Keys are case-insensitive.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce, easeOutElastic, easeOutBack, easeOutExpo, easeInOutSine, easeOutQuint, easeInOutBack }

	public enum LoopType { pingPong }

	Hashtable args;
	string kind;
	float begin, length;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, "scale"); }

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, "position"); }

	// Sets the given scale at once and goes back to the current one.
	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		var t = Launch (target, args, "scale");
		t.to = target.transform.localScale;
		t.from = target.transform.localScale = t.Goal (t.to);
		t.running = true;
	}

	public static void ValueTo (GameObject target, Hashtable args)
	{
		var t = Launch (target, args, "value");
		t.from = new Vector3 (Number (args, "from", 0), 0, 0);
		t.to = new Vector3 (Number (args, "to", 0), 0, 0);
		t.running = true;
	}

	static iTween Launch (GameObject target, Hashtable args, string kind)
	{
		var t = target.AddComponent<iTween> ();
		t.args = args;
		t.kind = kind;
		t.begin = Time.time + Number (args, "delay", 0);
		t.length = Number (args, "time", 1);
		return t;
	}

	static float Number (Hashtable args, string key, float otherwise) { return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise; }

	bool Local { get { return args ["islocal"] is true; } }

	// The end value: the whole vector, or any of x, y, z with the others kept.
	Vector3 Goal (Vector3 start)
	{
		if (args [kind] is Vector3 v)
			return v;
		return new Vector3 (Number (args, "x", start.x), Number (args, "y", start.y), Number (args, "z", start.z));
	}

	GameObject Target (string key) { return args [key] as GameObject ?? gameObject; }

	void Update ()
	{
		if (Time.time < begin)
			return;
		if (!running)
		{
			running = true;
			from = kind == "scale" ? transform.localScale : Local ? transform.localPosition : transform.position;
			to = Goal (from);
		}
		float k = length > 0 ? Math.Min (1, (Time.time - begin) / length) : 1;
		Apply (k < 1 ? from + (to - from) * k : to);
		if (k < 1)
			return;
		if (args ["oncomplete"] is string done)
			Target ("oncompletetarget").SendMessage (done);
		Destroy (this);
	}

	void Apply (Vector3 value)
	{
		if (kind == "value")
			Target ("onupdatetarget").SendMessage ((string)args ["onupdate"], value.x);
		else if (kind == "scale")
			transform.localScale = value;
		else if (Local)
			transform.localPosition = value;
		else
			transform.position = value;
	}
}
