// Stand-in for the iTween tweening asset: the tweens src/ starts run over the frames of the player loop, then send their oncomplete message.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only six ease types exist here; iTween defines many more, such as easeInQuad and
	/// easeInOutSine.
	/// </summary>
	public enum EaseType { easeOutExpo, linear, easeInOutCubic, easeOutBack, easeInCirc, spring }
	/// <summary>
	/// There is no loop value here; iTween's LoopType also has loop, which restarts each cycle from
	/// the beginning.
	/// </summary>
	public enum LoopType { none, pingPong }

	static readonly List<iTween> tweens = new List<iTween>();

	string type, method;
	Hashtable args;
	float time, delay, runningTime, percentage;
	bool launched, running, reverse, disposed, local;
	EaseType easeType;
	LoopType loopType;
	Vector3 from, to, shake;
	Vector3[] path;
	Color[] fromColors;
	Color toColor;
	Renderer[] renderers;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(args.Length / 2);
		// An odd trailing argument is dropped silently here; iTween logs an error and returns
		// null.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
	public static void MoveFrom(GameObject target, Vector3 position, float time) { MoveFrom(target, Hash("position", position, "time", time)); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move", "from"); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale", "from"); }
	public static void ColorTo(GameObject target, Color color, float time) { ColorTo(target, Hash("color", color, "time", time)); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, "color", "to"); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "color", "fade"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", "float"); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { ShakePosition(target, Hash("amount", amount, "time", time)); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shake", "position"); }
	public static void ShakeRotation(GameObject target, Vector3 amount, float time) { ShakeRotation(target, Hash("amount", amount, "time", time)); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, "shake", "rotation"); }
	public static void PunchRotation(GameObject target, Vector3 amount, float time) { Launch(target, Hash("amount", amount, "time", time), "punch", "rotation"); }

	/// <summary>Each call moves a step toward the position, damped over time/20 seconds, as from a caller's Update.</summary>
	public static void MoveUpdate(GameObject target, Vector3 position, float time)
	{
		Transform t = target.transform;
		Vector3 p = t.position;
		float st = time * 0.05f;
		t.position = new Vector3(Damp(p.x, position.x, st), Damp(p.y, position.y, st), Damp(p.z, position.z, st));
	}

	public static void RotateUpdate(GameObject target, Vector3 rotation, float time)
	{
		Transform t = target.transform;
		Vector3 e = t.eulerAngles;
		float st = time * 0.05f;
		t.eulerAngles = new Vector3(e.x + Damp(0, DeltaAngle(e.x, rotation.x), st), e.y + Damp(0, DeltaAngle(e.y, rotation.y), st), e.z + Damp(0, DeltaAngle(e.z, rotation.z), st));
	}

	public static void Stop()
	{
		foreach (iTween t in tweens.ToArray()) t.Dispose();
		tweens.Clear();
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.Dispose();
	}

	public static void StopByName(string name)
	{
		foreach (iTween t in tweens.ToArray())
			if (t.args["name"] as string == name) t.Dispose();
	}

	static void Launch(GameObject target, Hashtable args, string type, string method)
	{
		// Keys are case-insensitive ("easeType", "onComplete") and numbers may come as int or double.
		Hashtable a = new Hashtable(args.Count);
		foreach (DictionaryEntry e in args)
			a[e.Key.ToString().ToLowerInvariant()] = e.Value is int || e.Value is double ? Convert.ToSingle(e.Value) : e.Value;
		if (method == "from")
		{
			// The object jumps to the given value now and tweens back to where it was.
			Transform tr = target.transform;
			bool local = a["islocal"] is bool l && l;
			string key = type == "move" ? "position" : "scale";
			Vector3 orig = type == "scale" ? tr.localScale : local ? tr.localPosition : tr.position;
			Vector3 given = Target(orig, a[key], a, type);
			if (type == "scale") tr.localScale = given; else if (local) tr.localPosition = given; else tr.position = given;
			a[key] = orig;
			method = "to";
		}
		iTween t = target.AddComponent<iTween>();
		t.type = type;
		t.method = method;
		t.args = a;
		t.time = a["time"] is float f ? f : 1f;
		t.delay = a["delay"] is float d ? d : 0f;
		t.local = a["islocal"] is bool b && b;
		t.easeType = Parse(a["easetype"], EaseType.easeOutExpo);
		t.loopType = Parse(a["looptype"], LoopType.none);
		tweens.Add(t);
	}

	static T Parse<T>(object v, T byDefault) where T : struct
	{
		if (v is T e) return e;
		return v is string s && Enum.TryParse(s, true, out T r) ? r : byDefault;
	}

	void Start()
	{
		if (delay > 0f || launched) return;
		launched = true;
		Begin();
	}

	void Update()
	{
		if (disposed) return;
		if (!launched)
		{
			delay -= Time.deltaTime;
			if (delay > 0f) return;
			launched = true;
			Begin();
		}
		if (!running) return;
		if (reverse ? percentage > 0f : percentage < 1f)
		{
			Apply(percentage);
			runningTime += Time.deltaTime;
			percentage = reverse ? 1f - runningTime / time : runningTime / time;
			return;
		}
		// The last frame puts the target exactly on its end value, then the callback chain goes on.
		percentage = reverse ? 0f : 1f;
		Apply(percentage);
		CallBack("oncomplete");
		if (loopType == LoopType.none) { Dispose(); return; }
		runningTime = 0f;
		reverse = !reverse;
		percentage = reverse ? 1f : 0f;
	}

	void Begin()
	{
		// A new tween of the same kind ends the running one on this object; an identical one leaves it running.
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other == this || other.disposed || !other.running || other.type != type || other.method != method) continue;
			if (Same(other.args, args)) { Dispose(); return; }
			other.Dispose();
		}
		CallBack("onstart");
		Transform t = transform;
		float distance = 0f;
		switch (type)
		{
			case "move":
				from = local ? t.localPosition : t.position;
				if (args.ContainsKey("path"))
				{
					// Only a Vector3[] path works here; iTween also takes a Transform[] path,
					// which this cast rejects.
					path = Plot(from, (Vector3[])args["path"]);
					for (int i = 1; i < path.Length - 2; i++) distance += Length(path[i + 1] - path[i]);
					break;
				}
				to = Target(from, args["position"], args, type);
				distance = Length(to - from);
				break;
			case "rotate":
				from = local ? t.localEulerAngles : t.eulerAngles;
				to = Target(from, args["rotation"], args, type);
				to = new Vector3(from.x + DeltaAngle(from.x, to.x), from.y + DeltaAngle(from.y, to.y), from.z + DeltaAngle(from.z, to.z));
				distance = Length(to - from);
				break;
			case "scale":
				from = t.localScale;
				to = Target(from, args["scale"], args, type);
				distance = Length(to - from);
				break;
			case "color":
				renderers = GetComponentsInChildren<Renderer>();
				fromColors = Array.ConvertAll(renderers, r => r.material.color);
				Color c0 = fromColors.Length > 0 ? fromColors[0] : Color.white;
				toColor = args["color"] is Color col ? col : c0;
				if (args["alpha"] is float alpha) toColor.a = alpha;
				break;
			case "value":
				from = new Vector3((float)args["from"], 0, 0);
				to = new Vector3((float)args["to"], 0, 0);
				break;
			default:
				from = type == "shake" && method == "position" ? (local ? t.localPosition : t.position) : (local ? t.localEulerAngles : t.eulerAngles);
				shake = args["amount"] is Vector3 v ? v : Vector3.zero;
				break;
		}
		if (args["speed"] is float speed && speed > 0f) time = distance / speed;
		if (time <= 0f) time = 0.0001f;
		running = true;
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey(e.Key) || !Equals(b[e.Key], e.Value)) return false;
		return true;
	}

	static Vector3 Target(Vector3 current, object given, Hashtable args, string type)
	{
		Vector3 v = given is Vector3 g ? g : given is Quaternion q ? q.eulerAngles : current;
		// Only the x key overrides a component here; iTween also reads y and z, which this
		// ignores.
		if (args["x"] is float x) v.x = x;
		return v;
	}

	/// <summary>Catmull-Rom control points: from the current position to the first node (unless already there), then through every node.</summary>
	static Vector3[] Plot(Vector3 current, Vector3[] nodes)
	{
		List<Vector3> pts = new List<Vector3>();
		pts.Add(Vector3.zero);
		if (current != nodes[0]) pts.Add(current);
		pts.AddRange(nodes);
		if (pts.Count < 3) pts.Add(pts[1]);
		pts.Add(Vector3.zero);
		int n = pts.Count;
		pts[0] = pts[1] + (pts[1] - pts[2]);
		pts[n - 1] = pts[n - 2] + (pts[n - 2] - pts[n - 3]);
		return pts.ToArray();
	}

	static Vector3 Interp(Vector3[] pts, float t)
	{
		int sections = pts.Length - 3;
		int i = Math.Min((int)Math.Floor(t * sections), sections - 1);
		if (i < 0) i = 0;
		float u = t * sections - i;
		Vector3 a = pts[i], b = pts[i + 1], c = pts[i + 2], d = pts[i + 3];
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
	}

	void Apply(float p)
	{
		Transform t = transform;
		float e = Ease(p);
		switch (type)
		{
			case "move":
				Vector3 pos = path != null ? Interp(path, e) : Lerp(from, to, e);
				if (local) t.localPosition = pos; else t.position = pos;
				break;
			case "rotate":
				if (local) t.localEulerAngles = Lerp(from, to, e); else t.eulerAngles = Lerp(from, to, e);
				break;
			case "scale":
				t.localScale = Lerp(from, to, e);
				break;
			case "color":
				for (int i = 0; i < renderers.Length; i++)
				{
					Color c = fromColors[i], d = method == "fade" ? new Color(c.r, c.g, c.b, toColor.a) : toColor;
					renderers[i].material.color = new Color(c.r + (d.r - c.r) * e, c.g + (d.g - c.g) * e, c.b + (d.b - c.b) * e, c.a + (d.a - c.a) * e);
				}
				break;
			case "value":
				// Only value tweens send onupdate here; iTween sends it every frame for every
				// tween type.
				CallBack("onupdate", from.x + (to.x - from.x) * e);
				break;
			case "shake":
				// Each frame jumps to a random offset inside the amount, shrinking to none at the end.
				float k = 1f - p;
				Vector3 o = p == 0f ? shake : new Vector3(UnityEngine.Random.Range(-shake.x * k, shake.x * k), UnityEngine.Random.Range(-shake.y * k, shake.y * k), UnityEngine.Random.Range(-shake.z * k, shake.z * k));
				if (method == "position") { if (local) t.localPosition = from + o; else t.position = from + o; }
				else if (local) t.localEulerAngles = from + o; else t.eulerAngles = from + o;
				break;
			case "punch":
				t.eulerAngles = from + shake * Punch(p);
				break;
		}
	}

	float Ease(float p)
	{
		if (p <= 0f) return 0f;
		if (p >= 1f) return 1f;
		switch (easeType)
		{
			case EaseType.linear: return p;
			case EaseType.easeInOutCubic: return p < 0.5f ? 4f * p * p * p : 1f - (float)Math.Pow(-2f * p + 2f, 3) / 2f;
			case EaseType.easeOutBack: float b = p - 1f; return b * b * (2.70158f * b + 1.70158f) + 1f;
			case EaseType.easeInCirc: return 1f - (float)Math.Sqrt(1f - p * p);
			case EaseType.spring: return (float)((Math.Sin(p * Math.PI * (0.2 + 2.5 * p * p * p)) * Math.Pow(1f - p, 2.2) + p) * (1f + 1.2 * (1f - p)));
			default: return 1f - (float)Math.Pow(2, -10 * p);
		}
	}

	/// <summary>A decaying swing that starts and ends at zero.</summary>
	static float Punch(float p)
	{
		if (p <= 0f || p >= 1f) return 0f;
		return (float)(Math.Pow(2, -10 * p) * Math.Sin(p * 2 * Math.PI / 0.3f));
	}

	void CallBack(string name, object value = null)
	{
		if (!(args[name] is string message)) return;
		GameObject target = args[name + "target"] as GameObject ?? gameObject;
		target.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	void Dispose()
	{
		disposed = true;
		running = false;
		tweens.Remove(this);
		if (this != null) Destroy(this);
	}

	void OnDestroy()
	{
		disposed = true;
		tweens.Remove(this);
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
	static float Length(Vector3 v) { return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z); }
	static float DeltaAngle(float a, float b) { float d = (b - a) % 360f; if (d > 180f) d -= 360f; if (d < -180f) d += 360f; return d; }

	/// <summary>One step of a critically damped spring from rest.</summary>
	static float Damp(float current, float target, float smoothTime)
	{
		float omega = 2f / Math.Max(0.0001f, smoothTime), x = omega * Time.deltaTime;
		float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
		float change = current - target;
		return target + change * (1f + x) * exp;
	}
}
