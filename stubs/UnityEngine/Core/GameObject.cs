// Stand-in for UnityEngine.GameObject: components, activity, tags, Find, messages.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal Scene m_Scene;
		Transform m_Transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false, false) { }
		internal GameObject(string name, bool rect, bool clone)
		{
			this.name = name;
			m_Transform = rect ? new RectTransform() : new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			m_Scene = SceneManager.GetActiveScene();
			PlayerLoop.Register(this);
		}

		public Transform transform => m_Transform;
		internal void ReplaceTransform(Transform t) => m_Transform = t;
		public GameObject gameObject => this;
		/// <summary>
		/// Takes any string; Unity reports an error for a tag that is not defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf => m_ActiveSelf;
		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed) return false;
				for (var t = m_Transform; t != null; t = t.m_Parent) if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}
		public bool CompareTag(string tag) => this.tag == tag;

		public void SetActive(bool value)
		{
			if (m_Destroyed || m_ActiveSelf == value) return;
			bool parentActive = m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy;
			m_ActiveSelf = value;
			if (!parentActive) return;
			if (value) ActivateTree(); else DeactivateTree();
		}

		// Awake/OnEnable for every component under this object that is active in the hierarchy.
		internal void ActivateTree()
		{
			if (!activeInHierarchy) return;
			foreach (var c in m_Components.ToArray()) if (c is Behaviour b && !c.m_Destroyed && m_ActiveSelf && !m_Destroyed) b.Activate();
			foreach (var ch in m_Transform.m_Children.ToArray()) if (ch.m_GameObject.m_ActiveSelf) ch.m_GameObject.ActivateTree();
		}
		internal void DeactivateTree()
		{
			foreach (var ch in m_Transform.m_Children.ToArray()) if (ch.m_GameObject.m_ActiveSelf) ch.m_GameObject.DeactivateTree();
			foreach (var c in m_Components.ToArray()) if (c is Behaviour b && !c.m_Destroyed) b.Deactivate();
		}

		internal void MoveToScene(Scene s)
		{
			m_Scene = s;
			foreach (var ch in m_Transform.m_Children) ch.m_GameObject.MoveToScene(s);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type componentType) => AddComponentInternal(componentType, true);
		internal Component AddComponentInternal(Type type, bool lifecycle)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type == typeof(RectTransform) && !(m_Transform is RectTransform)) m_Transform.BecomeRect();
				return m_Transform;
			}
			if (lifecycle)
				foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
					if (GetComponent(rc.m_Type0) == null) AddComponentInternal(rc.m_Type0, true);
			Component c;
			PlayerLoop.s_Constructing = this;
			try { c = (Component)Activator.CreateInstance(type, true); }
			finally { PlayerLoop.s_Constructing = null; }
			Object.FillSerialized(c, 0);
			c.m_GameObject = this;
			m_Components.Add(c);
			PlayerLoop.RegisterComponent(c);
			if (lifecycle && c is Behaviour b && activeInHierarchy) b.Activate();
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (var c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (var c in m_Components) if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}
		public T[] GetComponents<T>() => m_Components.Where(c => !c.m_Destroyed && c is T).Cast<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		public Component GetComponentInChildren(Type type, bool includeInactive) => Collect(type, includeInactive).FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => Collect(typeof(T), includeInactive).Cast<T>().ToArray();
		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
		public Component GetComponentInParent(Type type)
		{
			for (var t = m_Transform; t != null; t = t.m_Parent)
				if (t.m_GameObject.activeInHierarchy) { var c = t.m_GameObject.GetComponent(type); if (c != null) return c; }
			return null;
		}
		IEnumerable<Component> Collect(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			foreach (var c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
			foreach (var ch in m_Transform.m_Children.ToArray())
				if (includeInactive || ch.m_GameObject.m_ActiveSelf)
					foreach (var c in ch.m_GameObject.Collect(type, includeInactive)) yield return c;
		}

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.Contains('/'))
			{
				string path = name.TrimStart('/');
				int i = path.IndexOf('/');
				string first = i < 0 ? path : path.Substring(0, i);
				foreach (var go in PlayerLoop.AllObjects())
				{
					if (go.m_Transform.m_Parent != null || go.name != first) continue;
					var t = i < 0 ? go.m_Transform : go.m_Transform.Find(path.Substring(i + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				if (name.StartsWith("/")) return null;
				foreach (var go in PlayerLoop.AllObjects())
				{
					if (!go.activeInHierarchy || go.name != first) continue;
					var t = i < 0 ? go.m_Transform : go.m_Transform.Find(path.Substring(i + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (var go in PlayerLoop.AllObjects()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => PlayerLoop.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!PlayerLoop.SendTo(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName) => SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool any = false;
			for (var t = m_Transform; t != null; t = t.m_Parent) any |= PlayerLoop.SendTo(t.m_GameObject, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		internal override void DestroyNow()
		{
			if (m_Destroyed) return;
			foreach (var ch in m_Transform.m_Children.ToArray()) ch.m_GameObject.DestroyNow();
			foreach (var c in m_Components.ToArray())
				if (c is Behaviour b && !c.m_Destroyed) b.Teardown();
			foreach (var c in m_Components) { c.m_Destroyed = true; PlayerLoop.UnregisterComponent(c); }
			m_Transform.SetParentRaw(null);
			m_Destroyed = true;
			PlayerLoop.Unregister(this);
		}
	}
}
