// Stand-in for the engine's player loop: frames, messages, coroutines, Invoke and deferred Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static GameObject s_Constructing;
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
		static readonly List<Coroutine> s_Routines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly List<(Object obj, float at)> s_DelayedDestroys = new List<(Object, float)>();
		internal static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();
		internal static bool s_InFrame;
		internal static int s_Phase; // 0 none, 1 fixed, 2 update, 3 late, 4 end of frame
		internal static int s_FixedCount;
		static bool s_QuitSent;

		// An exception that ends a worker thread is logged, as Unity does; .NET would end the process.
		// An Interrupt still pending on the thread (a client's quit) is taken first, else it breaks the wait for the log.
		static PlayerLoop() => System.Runtime.ExceptionServices.ExceptionHandling.SetUnhandledExceptionHandler(e => { try { System.Threading.Thread.Sleep(0); } catch (System.Threading.ThreadInterruptedException) { } Debug.LogException(e); return true; });

		class InvokeEntry { public MonoBehaviour owner; public string method; public float due, repeat; }

		internal static IEnumerable<GameObject> AllObjects() => s_Objects.ToArray();
		internal static void Register(GameObject go) => s_Objects.Add(go);
		internal static void Unregister(GameObject go) => s_Objects.Remove(go);
		internal static void RegisterComponent(Component c) { if (c is Behaviour b) s_Behaviours.Add(b); }
		internal static void UnregisterComponent(Component c) { if (c is Behaviour b) s_Behaviours.Remove(b); }
		internal static void QueueDestroy(Object o) { if (!o.m_DestroyPending) { o.m_DestroyPending = true; s_DestroyQueue.Add(o); } }
		internal static void DestroyLater(Object o, float t) => s_DelayedDestroys.Add((o, Time.time + t));

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			s_InFrame = true;
			try
			{
				Time.BeginFrame();
				Input.BeginFrame();
				RunStarts();
				s_Phase = 1;
				float fdt = Time.fixedDeltaTime;
				if (fdt > 0f)
					while (Time.s_FixedTime + fdt <= Time.s_Time + 1e-5)
					{
						Time.s_FixedTime += fdt;
						s_FixedCount++;
						Time.s_InFixed = true;
						foreach (var b in Live()) Call(b, "FixedUpdate");
						Time.s_InFixed = false;
						RunRoutines(1);
					}
				s_Phase = 2;
				foreach (var b in Live()) Call(b, "Update");
				RunInvokes();
				RunRoutines(2);
				s_Phase = 3;
				foreach (var b in Live()) Call(b, "LateUpdate");
				foreach (var op in s_Operations.ToArray()) op.Advance();
				s_Phase = 4;
				RunRoutines(4);
				foreach (var d in s_DelayedDestroys.ToArray())
					if (d.at <= Time.time) { s_DelayedDestroys.Remove(d); if (d.obj) QueueDestroy(d.obj); }
				FlushDestroys();
				SceneManager.ProcessPending();
			}
			finally { s_InFrame = false; s_Phase = 0; }
		}

		/// <summary>Runs frames until Application.Quit or maxFrames; returns the number of frames run.</summary>
		public static int Run(int maxFrames)
		{
			int n = 0;
			while (n < maxFrames && !Application.s_Quit) { Step(); n++; }
			if (Application.s_Quit && !s_QuitSent)
			{
				s_QuitSent = true;
				foreach (var b in s_Behaviours.ToArray()) if (b is MonoBehaviour && b) Call(b, "OnApplicationQuit");
			}
			return n;
		}

		/// <summary>Ends every object (also DontDestroyOnLoad ones) and resets time, input, the quit flag and the scene.</summary>
		public static void Reset()
		{
			foreach (var go in s_Objects.ToArray()) if (go && go.transform.m_Parent == null) go.DestroyNow();
			foreach (var go in s_Objects.ToArray()) if (go) go.DestroyNow();
			s_Objects.Clear(); s_Behaviours.Clear(); s_Routines.Clear(); s_Invokes.Clear();
			s_DestroyQueue.Clear(); s_DelayedDestroys.Clear(); s_Operations.Clear();
			s_InFrame = false; s_Phase = 0; s_FixedCount = 0; s_QuitSent = false;
			Time.Reset(); Input.Reset(); Application.s_Quit = false; Screen.Reset();
			SceneManager.Reset(); WorldSettings.Reset();
		}

		static IEnumerable<Behaviour> Live()
		{
			foreach (var b in s_Behaviours.ToArray())
				if (b.m_Started && !b.m_Destroyed && b.m_Enabled && b.m_GameObject.activeInHierarchy) yield return b;
		}
		static void RunStarts()
		{
			foreach (var b in s_Behaviours.ToArray())
				if (!b.m_Started && b.m_Awoken && !b.m_Destroyed && b.m_Enabled && b.m_GameObject.activeInHierarchy)
				{
					b.m_Started = true;
					Call(b, "Start");
				}
		}
		static void FlushDestroys()
		{
			while (s_DestroyQueue.Count > 0)
			{
				var list = s_DestroyQueue.ToArray();
				s_DestroyQueue.Clear();
				foreach (var o in list) { o.m_DestroyPending = false; if (o) o.DestroyNow(); }
			}
		}

		// ---- messages by reflection (any access, also in base classes)
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			int want = withArg ? 1 : 0;
			var key = (type, name, want);
			if (s_Methods.TryGetValue(key, out var m)) return m;
			MethodInfo exact = null, other = null;
			for (Type t = type; t != null && exact == null; t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
					int n = mi.GetParameters().Length;
					if (n == want) { exact = mi; break; }
					if (n <= 1 && other == null) other = mi;
				}
			return s_Methods[key] = exact ?? other;
		}
		static object Invoke(object target, MethodInfo m, object arg)
		{
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				var r = m.Invoke(target, args);
				// Any message that returns an IEnumerator is started as a coroutine here, Update
				// included; Unity does this only for Start and some event messages, and logs an
				// error for a coroutine Update.
				if (r is IEnumerator e && target is MonoBehaviour mb && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy) StartCoroutine(mb, e);
				return r;
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}
		/// <summary>Calls a message (Awake, Update, ...) if the object's class declares it.</summary>
		internal static void Call(object target, string name)
		{
			var m = FindMethod(target.GetType(), name, false);
			if (m != null && m.GetParameters().Length == 0) Invoke(target, m, null);
		}
		internal static bool SendTo(GameObject go, string name, object value)
		{
			if (!go || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (var c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
				var m = FindMethod(c.GetType(), name, value != null);
				if (m == null) continue;
				any = true;
				Invoke(c, m, value);
			}
			return any;
		}

		// ---- Invoke / InvokeRepeating
		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
			=> s_Invokes.Add(new InvokeEntry { owner = mb, method = method, due = Time.time + Math.Max(0f, time), repeat = repeat });
		internal static void CancelInvokes(MonoBehaviour mb, string method) => s_Invokes.RemoveAll(e => e.owner == (object)mb && (method == null || e.method == method));
		static void RunInvokes()
		{
			foreach (var e in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(e)) continue;
				if (!e.owner) { s_Invokes.Remove(e); continue; }
				if (e.due > Time.time + 1e-5f) continue;
				if (e.repeat > 0f) e.due += e.repeat; else s_Invokes.Remove(e);
				var m = FindMethod(e.owner.GetType(), e.method, false);
				if (m == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
				else Invoke(e.owner, m, null);
			}
		}

		// ---- coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { m_Owner = owner };
			c.m_Stack.Push(routine);
			s_Routines.Add(c);
			Advance(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (var c in s_Routines.ToArray())
				if (c.m_Owner == (object)owner && which(c)) { c.m_Done = true; s_Routines.Remove(c); }
		}
		static void Advance(Coroutine c)
		{
			while (true)
			{
				if (c.m_Stack.Count == 0) { Finish(c); return; }
				var top = c.m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.m_Done = true; s_Routines.Remove(c); return; }
				if (c.m_Done) return;
				if (!moved) { c.m_Stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.m_Stack.Push(nested); continue; }
				c.m_Wait = y;
				c.m_Frame = Time.frameCount;
				c.m_Fixed = s_FixedCount;
				if (y is WaitForSeconds w) c.m_ResumeAt = Time.time + w.m_Seconds;
				if (y is WaitForEndOfFrame) c.m_Frame = s_InFrame && s_Phase < 4 ? Time.frameCount - 1 : Time.frameCount;
				return;
			}
		}
		// As in Unity, a coroutine waiting on one that ends goes on at once.
		static void Finish(Coroutine c)
		{
			c.m_Done = true; s_Routines.Remove(c);
			foreach (var w in s_Routines.ToArray()) if (!w.m_Done && ReferenceEquals(w.m_Wait, c)) Advance(w);
		}
		static bool Ready(Coroutine c, int phase)
		{
			switch (c.m_Wait)
			{
				case WaitForFixedUpdate _: return phase == 1 && s_FixedCount > c.m_Fixed;
				case WaitForEndOfFrame _: return phase == 4 && Time.frameCount > c.m_Frame;
				case WaitForSeconds _: return phase == 2 && Time.frameCount > c.m_Frame && Time.time >= c.m_ResumeAt - 1e-5f;
				case Coroutine other: return phase == 2 && other.m_Done;
				case AsyncOperation op: return phase == 2 && op.isDone;
				default: return phase == 2 && Time.frameCount > c.m_Frame;
			}
		}
		static void RunRoutines(int phase)
		{
			foreach (var c in s_Routines.ToArray())
			{
				if (c.m_Done) continue;
				var o = c.m_Owner;
				if (!o || !o.m_GameObject.activeInHierarchy) { c.m_Done = true; s_Routines.Remove(c); continue; }
				if (Ready(c, phase)) Advance(c);
			}
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal int m_Frame, m_Fixed;
		internal float m_ResumeAt;
		internal bool m_Done;
		internal Coroutine() { }
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float m_Until = -1f;
		readonly float m_Wait;
		public WaitForSecondsRealtime(float time) { m_Wait = time; }
		public override bool keepWaiting
		{
			get
			{
				if (m_Until < 0f) m_Until = Time.realtimeSinceStartup + m_Wait;
				bool wait = Time.realtimeSinceStartup < m_Until - 1e-5f;
				if (!wait) m_Until = -1f;
				return wait;
			}
		}
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting => !m_Predicate();
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting => m_Predicate();
	}

	public class AsyncOperation : YieldInstruction
	{
		internal Action m_OnActivate;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		public event Action<AsyncOperation> completed;
		internal void Advance()
		{
			if (isDone) { PlayerLoop.s_Operations.Remove(this); return; }
			// While activation is held back, progress stays where it is in this stub, whereas
			// Unity raises it to 0.9 and holds it there.
			if (!allowSceneActivation) return;
			PlayerLoop.s_Operations.Remove(this);
			m_OnActivate?.Invoke();
			progress = 1f; isDone = true;
			try { completed?.Invoke(this); } catch (Exception e) { Debug.LogException(e); }
		}
	}
}
