// Stand-in for UnityEngine.Application, RuntimePlatform, SystemInfo and PlayerPrefs (kept in a file under persistentDataPath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }

	public static class Application
	{
		internal static bool s_Quit;
		static string Dir(string path) { Directory.CreateDirectory(path); return path.Replace('\\', '/').TrimEnd('/'); }

		public static void Quit() { s_Quit = true; Debug.Log("Application.Quit"); }
		public static void Quit(int exitCode) => Quit();
		public static bool isPlaying => true;
		public static bool isEditor => false;
		public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static string dataPath => Dir(Path.Combine(AppContext.BaseDirectory, "Data"));
		public static string streamingAssetsPath => Dir(Path.Combine(AppContext.BaseDirectory, "Data", "StreamingAssets"));
		public static string persistentDataPath => Dir(Path.Combine(Path.GetTempPath(), "LabStandIn", "persistent"));
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }

		public static void OpenURL(string url) => Debug.Log("Application.OpenURL(" + url + ")");
		public static void ExternalCall(string functionName, params object[] args) => Debug.Log("Application.ExternalCall(" + functionName + (args.Length > 0 ? ", " + string.Join(", ", args) : "") + ")");
		public static void ExternalEval(string script) => Debug.Log("Application.ExternalEval(" + script + ")");

		[Obsolete] public static void LoadLevel(string name) => SceneManager.LoadScene(name);
		[Obsolete] public static void LoadLevel(int index) => SceneManager.LoadScene(index);
		[Obsolete] public static AsyncOperation LoadLevelAsync(string name) => SceneManager.LoadSceneAsync(name);
		[Obsolete] public static string loadedLevelName => SceneManager.GetActiveScene().name;
		[Obsolete] public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => "0000000000000000000000000000000000000000";
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Data;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		static Dictionary<string, string> Data
		{
			get
			{
				if (s_Data != null) return s_Data;
				s_Data = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{
						int i = line.IndexOf('\t');
						if (i > 0) s_Data[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
					}
				return s_Data;
			}
		}
		static void Set(string key, string v) { Data[key] = v; Save(); }
		public static void Save() => File.WriteAllLines(FilePath, Data.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
		public static void SetInt(string key, int value) => Set(key, "i" + value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, "f" + value.ToString("R", CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, "s" + value);
		public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && v[0] == 'i' ? int.Parse(v.Substring(1), CultureInfo.InvariantCulture) : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Data.TryGetValue(key, out var v) && v[0] == 'f' ? float.Parse(v.Substring(1), CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) && v[0] == 's' ? v.Substring(1) : defaultValue;
		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
		public static void DeleteAll() { Data.Clear(); Save(); }
	}
}
