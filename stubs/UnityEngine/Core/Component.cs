// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject = PlayerLoop.s_Constructing;
		public GameObject gameObject => m_GameObject;
		public Transform transform => m_GameObject?.transform;
		public override string name { get => m_GameObject != null ? m_GameObject.name : base.name; set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; } }
		public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
		public bool CompareTag(string tag) => m_GameObject.CompareTag(tag);

		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
		public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
		public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();
		public T GetComponentInChildren<T>(bool includeInactive) => m_GameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>();
		public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) => m_GameObject.SendMessageUpwards(methodName, value, options);

		internal override void DestroyNow()
		{
			if (m_Destroyed) return;
			// Destroying a Transform takes its whole GameObject here; Unity refuses with an error
			// and leaves the object.
			if (this is Transform) { m_GameObject.DestroyNow(); return; }
			if (this is Behaviour b) b.Teardown();
			m_Destroyed = true;
			m_GameObject.m_Components.Remove(this);
			PlayerLoop.UnregisterComponent(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true, m_Awoken, m_OnEnabled, m_Started;
		public bool enabled
		{
			get => m_Enabled;
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (m_Destroyed || m_GameObject == null || !m_GameObject.activeInHierarchy) return;
				if (value) Activate(); else if (m_OnEnabled) { m_OnEnabled = false; PlayerLoop.Call(this, "OnDisable"); }
			}
		}
		public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy;

		internal void Activate()
		{
			if (!m_Awoken)
			{
				m_Awoken = true;
				PlayerLoop.Call(this, "Awake");
				if (m_Destroyed || !m_GameObject.activeInHierarchy) return;
			}
			if (m_Enabled && !m_OnEnabled) { m_OnEnabled = true; PlayerLoop.Call(this, "OnEnable"); }
		}
		internal void Deactivate()
		{
			if (m_OnEnabled) { m_OnEnabled = false; PlayerLoop.Call(this, "OnDisable"); }
			if (this is MonoBehaviour mb) mb.StopAllCoroutines();
		}
		internal void Teardown()
		{
			Deactivate();
			if (m_Awoken) PlayerLoop.Call(this, "OnDestroy");
			if (this is MonoBehaviour mb) mb.CancelInvoke();
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (m_GameObject == null || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return PlayerLoop.StartCoroutine(this, routine);
		}
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = PlayerLoop.FindMethod(GetType(), methodName, value != null);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var e = (IEnumerator)m.Invoke(this, value != null ? new[] { value } : null);
			return StartCoroutine(e);
		}
		public void StopCoroutine(Coroutine routine) => PlayerLoop.StopCoroutines(this, c => c == routine);
		public void StopAllCoroutines() => PlayerLoop.StopCoroutines(this, c => true);

		public void Invoke(string methodName, float time) => PlayerLoop.AddInvoke(this, methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
		/// <summary>
		/// Internal here, where Unity's CancelInvoke is public and also has an overload by method
		/// name.
		/// </summary>
		internal void CancelInvoke() => PlayerLoop.CancelInvokes(this, null);
	}
}
