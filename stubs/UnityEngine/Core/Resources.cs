// Stand-in for UnityEngine.Resources and TextAsset: data read from Resources/ beside the build output; missing art is a blank placeholder, of the type its placeholder file's extension names where the load has none.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
		public byte[] bytes => m_Bytes;
		public string text => new UTF8Encoding(false).GetString(m_Bytes).TrimStart('\uFEFF');
		public override string ToString() => text;
	}

	public static class Resources
	{
		static string FindFile(string path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('\\', '/'));
			string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			return Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == file && Path.GetExtension(f) != ".meta")
				.OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
		}

		static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
		static GameObject s_AssetHolder;

		// A prefab asset under a resource path, put there by the host or a test as the project's assets would hold it.
		// Like an asset it is in no scene: it waits, active itself, under an inactive holder, so the scripts of a prefab
		// built inactive do not run until it is instantiated.
		public static void Put(string path, GameObject prefab)
		{
			if (!s_AssetHolder)
			{
				s_AssetHolder = new GameObject("Resources (assets)");
				s_AssetHolder.SetActive(false);
				Object.DontDestroyOnLoad(s_AssetHolder);
			}
			prefab.transform.SetParent(s_AssetHolder.transform, false);
			prefab.SetActive(true);
			s_Prefabs[path.Replace('\\', '/')] = prefab;
		}

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type t = systemTypeInstance ?? typeof(Object);
			if (s_Prefabs.TryGetValue(path.Replace('\\', '/'), out GameObject prefab) && prefab)
				return t.IsInstanceOfType(prefab) ? prefab : null;
			string file = FindFile(path);
			if (file != null && s_ArtTypes.TryGetValue(Path.GetExtension(file).ToLowerInvariant(), out Type art) && t.IsAssignableFrom(art)) t = art;
			else if (file != null && t.IsAssignableFrom(typeof(TextAsset)))
				return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
			if (t.IsAbstract || t == typeof(Object) || t == typeof(GameObject) || t == typeof(TextAsset)
				|| typeof(Component).IsAssignableFrom(t)) return null;
			var o = Placeholder(t);
			if (o != null) o.name = Path.GetFileName(path);
			return o;
		}

		// The type that an imported asset's extension gives it, as Unity's importers do; its file is a blank placeholder.
		static readonly Dictionary<string, Type> s_ArtTypes = new Dictionary<string, Type>
		{
			[".png"] = typeof(Texture2D), [".mat"] = typeof(Material), [".rendertexture"] = typeof(RenderTexture),
		};

		// A blank object of an art type (Texture2D, Sprite, Material, AudioClip, Font ...), built through its plainest constructor.
		static Object Placeholder(Type t)
		{
			var ctor = t.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(c => c.GetParameters().All(p => p.ParameterType.IsPrimitive || !p.ParameterType.IsValueType))
				.OrderBy(c => c.GetParameters().Length).FirstOrDefault();
			if (ctor == null) return null;
			var args = ctor.GetParameters().Select(p => p.ParameterType.IsPrimitive ? Convert.ChangeType(p.ParameterType == typeof(bool) ? (object)false : 1, p.ParameterType) : null).ToArray();
			try { return (Object)ctor.Invoke(args); } catch (TargetInvocationException) { return null; }
		}
	}
}
