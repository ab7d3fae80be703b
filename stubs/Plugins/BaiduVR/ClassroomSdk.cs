// Stand-in for the classroom VR SDK (namespace Baidu.VR): a device service that keeps and logs what the project reports; nothing connects anywhere.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Baidu.VR
{
	/// <summary>The classroom client. Nothing connects, so the device is never in a lesson.</summary>
	public class SocketClient : MonoBehaviour
	{
		public bool debug;
		public string lessonName = "notclassroom";

		public virtual bool IsDebug() { return debug; }
		public virtual void destroyCurrentProcess() { }
		public virtual string getPackageName() { return System.Diagnostics.Process.GetCurrentProcess().ProcessName; }
	}

	/// <summary>Where status reports go: each is kept in order and logged.</summary>
	public class SocketClientSingleton
	{
		public readonly List<string> reported = new List<string>();

		public void reportStatus(string json)
		{
			reported.Add(json);
			Debug.Log("reportStatus " + json);
		}
	}

	public static class Singleton<T> where T : class, new()
	{
		static T instance;
		public static T Instance { get { return instance ?? (instance = new T()); } }
	}

	/// <summary>The scene's component of that type, made on a new object when the scene has none.</summary>
	public static class Singleton2<T> where T : MonoBehaviour
	{
		static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null) instance = Object.FindObjectOfType<T>();
				if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
				return instance;
			}
		}

		public static bool IsInstanceValid { get { return instance != null; } }
	}

	public static class PluginHandler
	{
		public static string SerialNumber { get { return SystemInfo.deviceUniqueIdentifier; } }
	}

	public static class JsonKey
	{
		public const string DEVICE_SN = "deviceSN";
		public const string LESSON_NAME = "lessonName";
		public const string SCENE_NAME = "sceneName";
		public const string STATUS = "status";
	}

	/// <summary>The text shown over a paused or locked scene.</summary>
	public class PauseCanvas : MonoBehaviour
	{
		public string text;
		public bool showing;

		public void SetText(string value) { text = value; }
		public void Show() { showing = true; Debug.Log("PauseCanvas shown: " + text); }
		public void Hide() { showing = false; }
	}

	/// <summary>The screen's brightness: 1 is full, less dims the view while a controller shows.</summary>
	public class Brightness : MonoBehaviour
	{
		public float value = 1f;

		public class Controller
		{
			public Controller(float brightness) { Show(brightness); }
			public void Show(float brightness) { Singleton2<Brightness>.Instance.value = brightness; }
			public void Hide() { if (Singleton2<Brightness>.IsInstanceValid) Singleton2<Brightness>.Instance.value = 1f; }
		}
	}

	public class SceneSwitch : MonoBehaviour
	{
		public string GetCurSceneName() { return SceneManager.GetActiveScene().name; }
	}
}
