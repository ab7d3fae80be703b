// Stand-in for UnityEngine.Application, SystemInfo and PlayerPrefs (kept in a file under persistentDataPath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{

	public static class Application
	{
		internal static bool s_Quit;
		static string Dir(string path) { Directory.CreateDirectory(path); return path.Replace('\\', '/').TrimEnd('/'); }

		/// <summary>
		/// This only sets a flag and logs; Unity ends the player.
		/// </summary>
		public static void Quit() { s_Quit = true; Debug.Log("Application.Quit"); }
		/// <summary>
		/// Always false here.
		/// </summary>
		public static bool isEditor => false;
		public static string dataPath => Dir(Path.Combine(AppContext.BaseDirectory, "Data"));
		public static string persistentDataPath => Dir(Path.Combine(Path.GetTempPath(), "LabStandIn", "persistent"));
		public static int targetFrameRate { get; set; } = -1;

		/// <summary>
		/// This only logs; Unity opens the URL in the browser.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL(" + url + ")");
		public static void ExternalCall(string functionName, params object[] args) => Debug.Log("Application.ExternalCall(" + functionName + (args.Length > 0 ? ", " + string.Join(", ", args) : "") + ")");

		[Obsolete] public static void LoadLevel(string name) => SceneManager.LoadScene(name);
		[Obsolete] public static void LoadLevel(int index) => SceneManager.LoadScene(index);
	}

	public static class SystemInfo
	{
		// Derived from this machine, as Unity derives it from the device: the SHA-1 hex of the machine name.
		public static string deviceUniqueIdentifier => Convert.ToHexStringLower(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName)));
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
		/// <summary>
		/// The file is written on every change; Unity writes preferences to disk on quit or on
		/// PlayerPrefs.Save.
		/// </summary>
		static void Set(string key, string v) { Data[key] = v; Save(); }
		static void Save()
		{
			try { File.WriteAllLines(FilePath, Data.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value))); }
			catch (IOException e) { Debug.LogWarning("PlayerPrefs not saved: " + e.Message); }
		}
		public static void SetInt(string key, int value) => Set(key, "i" + value.ToString(CultureInfo.InvariantCulture));
		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
		public static void DeleteAll() { Data.Clear(); Save(); }
	}
}
