// Stand-in for UnityEngine.SceneManagement: a scene's content is one root object carrying the src MonoBehaviour named after the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Only Single exists here, where Unity also has Additive, so every load in this stub replaces
	/// all scenes except DontDestroyOnLoad.
	/// </summary>
	public enum LoadSceneMode { Single = 0 }

	public struct Scene
	{
		internal int m_Handle;
		internal Scene(int handle) { m_Handle = handle; }
		SceneManager.Data D => SceneManager.Get(m_Handle);
		public string name => D?.name;
		public int buildIndex => D?.index ?? -1;
		/// <summary>
		/// This is internal here, where Unity's Scene.IsValid is public.
		/// </summary>
		internal bool IsValid() => D != null;
		public GameObject[] GetRootGameObjects()
		{
			int h = m_Handle;
			return PlayerLoop.AllObjects().Where(g => g.transform.parent == null && g.m_Scene.m_Handle == h).ToArray();
		}
		public override bool Equals(object o) => o is Scene s && s.m_Handle == m_Handle;
		public override int GetHashCode() => m_Handle;
		public static bool operator ==(Scene a, Scene b) => a.m_Handle == b.m_Handle;
		public static bool operator !=(Scene a, Scene b) => a.m_Handle != b.m_Handle;
	}

	public static class SceneManager
	{
		internal class Data { public string name; public int index; public bool loaded; }
		static readonly Dictionary<int, Data> s_Scenes = new Dictionary<int, Data>();
		static readonly List<string> s_BuildNames = new List<string> { "BeforeStart" };
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		static readonly List<Action> s_Pending = new List<Action>();
		static int s_NextHandle = 1, s_Active;
		internal static readonly Scene DontDestroyScene = new Scene(-1);

		static SceneManager() { Reset(); }
		internal static Data Get(int h) => s_Scenes.TryGetValue(h, out var d) ? d : null;
		internal static void Reset()
		{
			s_Scenes.Clear(); s_Pending.Clear();
			s_Scenes[-1] = new Data { name = "DontDestroyOnLoad", index = -1, loaded = true };
			s_Active = NewScene("", -1);
		}
		static int NewScene(string name, int index)
		{
			int h = s_NextHandle++;
			s_Scenes[h] = new Data { name = name, index = index, loaded = true };
			return h;
		}

		public static Scene GetActiveScene() => new Scene(s_Active);
		public static Scene GetSceneByName(string name)
		{
			foreach (var kv in s_Scenes) if (kv.Key > 0 && kv.Value.loaded && kv.Value.name == name) return new Scene(kv.Key);
			return new Scene(0);
		}
		public static void MoveGameObjectToScene(GameObject go, Scene scene)
		{
			if (go == null || go.transform.parent != null || !scene.IsValid()) throw new ArgumentException("Gameobject is not a root in a scene or scene is invalid");
			go.MoveToScene(scene);
		}

		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
		public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= s_BuildNames.Count)
			{
				Debug.LogError("Scene with build index: " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			LoadScene(s_BuildNames[sceneBuildIndex], mode);
		}
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (!CanLoad(sceneName)) return;
			if (PlayerLoop.s_InFrame) s_Pending.Add(() => LoadNow(sceneName)); else LoadNow(sceneName);
		}
		public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			if (!CanLoad(sceneName)) return null;
			var op = new AsyncOperation { progress = 0.9f, m_OnActivate = () => LoadNow(sceneName) }; // the stand-in scene is loaded at once; it waits for activation
			PlayerLoop.s_Operations.Add(op);
			return op;
		}

		/// <summary>
		/// In this stub any non-empty name passes, and LoadNow adds an unknown name to the build
		/// list, while Unity refuses a scene that is not in the build settings.
		/// </summary>
		static bool CanLoad(string name)
		{
			if (!string.IsNullOrEmpty(name)) return true;
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
			return false;
		}

		internal static void ProcessPending()
		{
			while (s_Pending.Count > 0)
			{
				var a = s_Pending[0];
				s_Pending.RemoveAt(0);
				a();
			}
		}

		static void LoadNow(string name)
		{
			foreach (var go in PlayerLoop.AllObjects())
				if (go && go.transform.parent == null && go.m_Scene.m_Handle != -1) go.DestroyNow();
			foreach (var h in s_Scenes.Keys.Where(k => k > 0).ToArray()) s_Scenes.Remove(h);
			int index = s_BuildNames.IndexOf(name);
			if (index < 0) { s_BuildNames.Add(name); index = s_BuildNames.Count - 1; }
			s_Active = NewScene(name, index);
			var type = FindSceneType(name);
			if (type != null) new GameObject(name).AddComponent(type);
		}

		// The MonoBehaviour class of the project whose name is the scene's name.
		static Type FindSceneType(string name)
		{
			if (s_Types.TryGetValue(name, out var t)) return t;
			try { Assembly.Load("Assembly-CSharp"); } catch (Exception) { }
			t = AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
				.Where(x => x.Name == name && !x.IsAbstract && !x.IsGenericTypeDefinition && typeof(MonoBehaviour).IsAssignableFrom(x))
				.OrderBy(x => x.Namespace == null ? 0 : 1).FirstOrDefault();
			return s_Types[name] = t;
		}
	}
}
