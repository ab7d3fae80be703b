// Stand-in for UnityEngine.Object: identity, "not destroyed" test, Destroy, Instantiate, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public class Object
	{
		static int s_NextId;
		internal bool m_Destroyed;
		internal bool m_DestroyPending;
		readonly int m_Id = ++s_NextId;
		string m_Name = "";

		public virtual string name { get => m_Name; set => m_Name = value ?? ""; }
		public HideFlags hideFlags { get; set; }
		public override int GetHashCode() => m_Id;
		public override bool Equals(object other) => other is Object o ? this == o : (other == null && m_Destroyed);
		public override string ToString() => name + " (" + GetType().FullName + ")";

		static bool Alive(Object o) => (object)o != null && !o.m_Destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool la = Alive(a), lb = Alive(b);
			if (!la || !lb) return !la && !lb;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (!Alive(obj)) return;
			if (t > 0f) { PlayerLoop.DestroyLater(obj, t); return; }
			PlayerLoop.QueueDestroy(obj);
		}
		public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (!Alive(obj)) return;
			obj.DestroyNow();
		}
		internal virtual void DestroyNow() { m_Destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (!Alive(go)) return;
			go.transform.root.gameObject.MoveToScene(SceneManagement.SceneManager.DontDestroyScene);
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static Object[] FindObjectsOfType(Type type)
		{
			var list = new List<Object>();
			foreach (var go in PlayerLoop.AllObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (var c in go.m_Components) if (Alive(c) && type.IsInstanceOfType(c)) list.Add(c);
			}
			return list.ToArray();
		}

		// Instantiate: copies the whole hierarchy and its components; references into the original point into the copy.
		public static Object Instantiate(Object original) => Clone(original, null, null);
		public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, (position, rotation));
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Clone(original, parent, (position, rotation));
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);

		static Object Clone(Object original, Transform parent, (Vector3 pos, Quaternion rot)? at)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				Type ot = original.GetType();
				var cc = ot.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { ot }, null);
				Object copy;
				if (cc != null) copy = (Object)cc.Invoke(new object[] { original });
				else
				{
					try { copy = (Object)Activator.CreateInstance(ot, true); }
					catch (MissingMethodException) { copy = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(ot); }
					CopyFields(original, copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
				}
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			Transform t = root.transform, st = srcGo.transform;
			if (at.HasValue)
			{
				t.SetParent(parent, false);
				t.position = at.Value.pos; t.rotation = at.Value.rot;
			}
			else if (parent != null) t.SetParent(parent, false);
			else { t.position = st.position; t.rotation = st.rotation; }
			foreach (var kv in map)
				if (kv.Key is Component sc && !(kv.Key is Transform)) CopyFields(sc, (Object)kv.Value, map);
			root.ActivateTree();
			return map.TryGetValue(original, out var r) ? (Object)r : root;
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name, src.transform is RectTransform, true);
			map[src] = go;
			go.tag = src.tag; go.layer = src.layer; go.m_ActiveSelf = src.m_ActiveSelf;
			Transform s = src.transform, d = go.transform;
			map[s] = d;
			d.CopyFrom(s);
			foreach (var c in src.m_Components)
			{
				if (c is Transform || !Alive(c)) continue;
				var nc = go.AddComponentInternal(c.GetType(), false);
				if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
				map[c] = nc;
			}
			foreach (var child in s.m_Children.ToArray())
			{
				var cg = CloneTree(child.gameObject, map);
				cg.transform.SetParentRaw(d);
			}
			return go;
		}

		static readonly Assembly s_Engine = typeof(Object).Assembly;
		// Scripts: the fields Unity serializes; engine types: every field whose type can be copied.
		static void CopyFields(Object src, Object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				bool engine = t.Assembly == s_Engine;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((engine ? !f.IsInitOnly : IsSerialized(f)) && CanSerialize(f.FieldType))
						f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
			}
		}
		// Unity's serializer leaves no serialized field of a script null: "" for a string, an empty array or
		// list, a new object of a serializable class.
		internal static void FillSerialized(object o, int depth)
		{
			for (Type t = o.GetType(); t != null && t.Assembly != s_Engine && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (depth > 7 || !IsSerialized(f) || !CanSerialize(ft) || ft.IsValueType || typeof(Object).IsAssignableFrom(ft) || f.GetValue(o) != null) continue;
					object v;
					if (ft == typeof(string)) v = "";
					else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
					else
					{
						try { v = Activator.CreateInstance(ft, true); } catch { v = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(ft); }
						if (!(v is IList)) FillSerialized(v, depth + 1);
					}
					f.SetValue(o, v);
				}
		}
		static bool IsSerialized(FieldInfo f) => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
		static bool CanSerialize(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			// An array of arrays or of lists passes this check, though Unity's serializer does not
			// serialize such nested collections.
			if (t.IsArray) return t.GetArrayRank() == 1 && CanSerialize(t.GetElementType());
			// A list of lists or of arrays passes too, which Unity's serializer also skips.
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return CanSerialize(t.GetGenericArguments()[0]);
			// Any struct passes here, and CopyValue then returns it whole, fields without
			// [SerializeField] included; Unity serializes only its built-in structs and custom
			// ones marked [Serializable].
			if (t.IsValueType) return true;
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface) return false;
			return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
		}
		static object MapRef(object v, Dictionary<object, object> map) => v != null && map.TryGetValue(v, out var m) ? m : v;
		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object) return MapRef(v, map);
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
			// Values nested deeper than this come out null in this stub, where Unity's serializer
			// allows nesting down to a depth of 10.
			if (depth > 7) return null;
			if (v is Array a)
			{
				var na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return na;
			}
			if (v is IList l && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(t);
				foreach (var e in l) nl.Add(CopyValue(e, map, depth + 1));
				return nl;
			}
			object n;
			try { n = Activator.CreateInstance(t, true); } catch { n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
			for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
				foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (IsSerialized(f) && CanSerialize(f.FieldType)) f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1));
			return n;
		}
	}
}
