// Stand-in for UnityEngine.Transform and RectTransform: hierarchy and real local/world matrix math.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition = Vector3.zero, m_LocalScale = Vector3.one;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		bool m_HasChanged = true;

		internal Transform() { }

		void Changed()
		{
			m_HasChanged = true;
			foreach (var c in m_Children) c.Changed();
		}
		public bool hasChanged { get => m_HasChanged; set => m_HasChanged = value; }

		public Vector3 localPosition { get => m_LocalPosition; set { m_LocalPosition = value; Changed(); } }
		public Quaternion localRotation { get => m_LocalRotation; set { m_LocalRotation = Normalize(value); Changed(); } }
		public Vector3 localScale { get => m_LocalScale; set { m_LocalScale = value; Changed(); } }
		public Vector3 localEulerAngles { get => m_LocalRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
			set => localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
			set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Mul(m_Parent.lossyScale, m_LocalScale);

		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
		public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				var m = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
				return m_Parent == null ? m : m_Parent.localToWorldMatrix * m;
			}
		}

		static Quaternion Normalize(Quaternion q)
		{
			float n = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return n < 1e-12f ? Quaternion.identity : new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
		static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		static Vector3 InvScale(Vector3 s, Vector3 v) => new Vector3(s.x == 0f ? 0f : v.x / s.x, s.y == 0f ? 0f : v.y / s.y, s.z == 0f ? 0f : v.z / s.z);

		public Vector3 TransformPoint(Vector3 p)
		{
			var v = m_LocalPosition + m_LocalRotation * Mul(m_LocalScale, p);
			return m_Parent == null ? v : m_Parent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var q = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
			return InvScale(m_LocalScale, Quaternion.Inverse(m_LocalRotation) * (q - m_LocalPosition));
		}
		/// <summary>
		/// Unity also offers InverseTransformDirection, TransformVector and worldToLocalMatrix, and
		/// this stub has none of them.
		/// </summary>
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 TransformDirection(float x, float y, float z) => TransformDirection(new Vector3(x, y, z));
		public void Translate(Vector3 translation) => Translate(translation, Space.Self);
		public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.World ? translation : TransformDirection(translation);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
		public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
		public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			var q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = m_LocalRotation * q; else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
		public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			if (relativeTo == Space.Self) localRotation = m_LocalRotation * q; else rotation = q * rotation;
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
		public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
		public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			var d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
		}

		// hierarchy
		public Transform parent { get => m_Parent; set => SetParent(value, true); }
		public Transform root { get { var t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount => m_Children.Count;
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == this || (p != null && p.IsChildOf(this))) return;
			bool wasActive = m_GameObject.activeInHierarchy;
			Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
			Vector2? ap = this is RectTransform rt ? rt.anchoredPosition : null;
			SetParentRaw(p);
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				localScale = p == null ? ws : InvScale(p.lossyScale, ws);
			}
			else if (ap.HasValue) ((RectTransform)this).anchoredPosition = ap.Value;
			Changed();
			if (p != null && p.m_GameObject.m_Scene != m_GameObject.m_Scene) m_GameObject.MoveToScene(p.m_GameObject.m_Scene);
			bool nowActive = m_GameObject.activeInHierarchy;
			if (nowActive && !wasActive) m_GameObject.ActivateTree();
			else if (!nowActive && wasActive) m_GameObject.DeactivateTree();
		}
		internal void SetParentRaw(Transform p)
		{
			m_Parent?.m_Children.Remove(this);
			m_Parent = p;
			p?.m_Children.Add(this);
		}
		internal bool IsChildOf(Transform p)
		{
			for (var t = this; t != null; t = t.m_Parent) if (t == p) return true;
			return false;
		}
		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
			return m_Children[index];
		}
		public Transform Find(string n)
		{
			var t = this;
			foreach (var part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				if (part == "..") next = t.m_Parent;
				else foreach (var c in t.m_Children) if (c.m_GameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public void DetachChildren() { foreach (var c in m_Children.ToArray()) c.SetParent(null, true); }
		/// <summary>
		/// A root object gives 0 here, where Unity gives its order among the scene's roots;
		/// SetSiblingIndex on a root also does nothing here, while Unity reorders the roots.
		/// </summary>
		public int GetSiblingIndex() => m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this);
		public void SetSiblingIndex(int index)
		{
			if (m_Parent == null) return;
			var l = m_Parent.m_Children;
			l.Remove(this);
			l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
		}
		public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

		internal virtual void CopyFrom(Transform s)
		{
			m_LocalPosition = s.m_LocalPosition; m_LocalRotation = s.m_LocalRotation; m_LocalScale = s.m_LocalScale;
		}
		internal void BecomeRect()
		{
			var r = new RectTransform { m_GameObject = m_GameObject };
			r.CopyFrom(this);
			var go = m_GameObject;
			go.m_Components[go.m_Components.IndexOf(this)] = r;
			foreach (var c in m_Children.ToArray()) c.SetParentRaw(r);
			var p = m_Parent;
			SetParentRaw(null);
			r.SetParentRaw(p);
			m_Destroyed = true;
			go.ReplaceTransform(r);
		}
	}

	public sealed class RectTransform : Transform
	{
		Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f), m_AnchorMax = new Vector2(0.5f, 0.5f), m_Pivot = new Vector2(0.5f, 0.5f), m_SizeDelta = new Vector2(100f, 100f);

		internal override void CopyFrom(Transform s)
		{
			base.CopyFrom(s);
			if (s is RectTransform r) { m_AnchorMin = r.m_AnchorMin; m_AnchorMax = r.m_AnchorMax; m_Pivot = r.m_Pivot; m_SizeDelta = r.m_SizeDelta; }
		}

		Rect ParentRect => m_Parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f);
		Vector2 AnchorRef
		{
			get
			{
				var pr = ParentRect;
				return new Vector2(pr.x + pr.width * (m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x),
					pr.y + pr.height * (m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y));
			}
		}
		public Vector2 anchoredPosition
		{
			get { var a = AnchorRef; return new Vector2(m_LocalPosition.x - a.x, m_LocalPosition.y - a.y); }
			set { var a = AnchorRef; localPosition = new Vector3(value.x + a.x, value.y + a.y, m_LocalPosition.z); }
		}
		public Vector3 anchoredPosition3D
		{
			get { var a = anchoredPosition; return new Vector3(a.x, a.y, m_LocalPosition.z); }
			set { anchoredPosition = new Vector2(value.x, value.y); localPosition = new Vector3(m_LocalPosition.x, m_LocalPosition.y, value.z); }
		}
		public Vector2 sizeDelta { get => m_SizeDelta; set => Keep(() => { m_SizeDelta = value; hasChanged = true; }); }
		public Vector2 anchorMin { get => m_AnchorMin; set => Keep(() => m_AnchorMin = value); }
		public Vector2 anchorMax { get => m_AnchorMax; set => Keep(() => m_AnchorMax = value); }
		public Vector2 pivot { get => m_Pivot; set => Keep(() => m_Pivot = value); }
		// As in Unity, a change of this rect leaves its own and every rect's below anchored position where it was.
		void Keep(Action change)
		{
			var kept = new List<(RectTransform r, Vector2 a)> { (this, anchoredPosition) };
			for (int i = 0; i < kept.Count; i++) foreach (var c in kept[i].r.m_Children) if (c is RectTransform r) kept.Add((r, r.anchoredPosition));
			change();
			foreach (var k in kept) k.r.anchoredPosition = k.a;
		}
		public Rect rect
		{
			get
			{
				var pr = ParentRect;
				float w = m_SizeDelta.x + (m_AnchorMax.x - m_AnchorMin.x) * pr.width, h = m_SizeDelta.y + (m_AnchorMax.y - m_AnchorMin.y) * pr.height;
				return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
			}
		}
		/// <summary>
		/// This is private here, where Unity's GetLocalCorners is public.
		/// </summary>
		void GetLocalCorners(Vector3[] corners)
		{
			var r = rect;
			corners[0] = new Vector3(r.xMin, r.yMin, 0f); corners[1] = new Vector3(r.xMin, r.yMax, 0f);
			corners[2] = new Vector3(r.xMax, r.yMax, 0f); corners[3] = new Vector3(r.xMax, r.yMin, 0f);
		}
		public void GetWorldCorners(Vector3[] corners)
		{
			GetLocalCorners(corners);
			for (int i = 0; i < 4; i++) corners[i] = TransformPoint(corners[i]);
		}
	}
}
