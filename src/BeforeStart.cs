/*
 * Acts as a startup gate. Awake reads an optional scene name from the command line and prepares
 * shared ray and input state. Start styles the debug text and shows a full-screen background
 * panel, but only on the first load in the process. About half a second of real time later, Update
 * runs a one-time date check. Once LimitTime is reached it shows a quit box and fades the panel;
 * otherwise it loads the listed scene named on the command line or the home scene.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Valve.VR;
using Image = UnityEngine.UI.Image;
public class BeforeStart : MonoBehaviour
{

	delegate void Fun();

	[Header("操作方式")]
	public GameObject eventSystem;
	public GameObject pico;
	public GameObject actionOne;
	public GameObject wave;
	public GameObject nvr;
	public GameObject rhinoX;
	public Font arial;

	//VR
	public Transform VRCanvasPos;

	int moveState = 0;

	// 验证
	DateTime LimitTime { get { return new DateTime(2021, 7, 1); } }
	bool isFirstUpdate = true;

	/// <summary>
	/// Static, so the command-line scene name survives scene reloads; an empty value selects the
	/// home scene.
	/// </summary>
	static string scene_Load = string.Empty;
	List<string> yanShiName = new List<string>();
	/// <summary>
	/// Static, so only the first BeforeStart to run Start in the process shows the mask; Start
	/// clears it after Start_Mask has read it.
	/// </summary>
	static bool isFirstLoad = true;
	/// <summary>
	/// Set only when the home-scene coroutine starts, which stops EnterScene from starting it
	/// twice.
	/// </summary>
	Coroutine ct_LoadScene;
	/// <summary>
	/// Together with time, gates FirstUpdate_Encryption so it runs once, after a delay.
	/// </summary>
	bool isFirstEncryptionUpdate = true;
	int i;
	float time;

	[Header("UI显示")]
	public GameObject canvasMain;
	public Text text_StrDebug;
	public GameObject panel_Background;
	bool isMask;
	GameObject mask_VR;
	readonly Color color_Background_PC;
	readonly Color color_Background_VR;
	float time_Fade;
	Coroutine ct_Fade_PC;
	Coroutine ct_Fade_Pico;

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Awake()
	{
		// Runs first so scene_Load is set before EnterScene can read it.
		Awake_SceneMgr();
		// Creates an empty object at the world origin when none is shared yet, so later readers of
		// ShowLine.RayOrigin find one.
		if (!ShowLine.RayOrigin)
		{
			ShowLine.RayOrigin = new GameObject();
			ShowLine.RayOrigin.transform.position = Vector3.zero;
		}
		if (VRCanvasPos == null)
		{
			VRCanvasPos = GameObject.Find("Canvas_Pre (1)").transform;
		}
		// OnDestroy sets this back to true.
		InputFieldMagnger.isFollow = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start()
	{

		Start_OperationMode();
		Start_UI();
		Start_Mask();

		// Real time is used so the half-second delay in Update ignores Time.timeScale.
		time = Time.realtimeSinceStartup;

		isFirstLoad = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update()
	{
		// Fires on the first frame at least 0.5 s of real time after Start; e.g. Start at 2.0 s
		// fires on the first frame past 2.5 s.
		if (isFirstEncryptionUpdate)
		{
			if (Time.realtimeSinceStartup - time > 0.5f)
			{
				isFirstEncryptionUpdate = false;
				FirstUpdate_Encryption();
			}
		}

		// Copied every frame, so any code that writes Lab3D.strDebug shows up on screen.
		text_StrDebug.text = Lab3D.strDebug;

		Update_Encryption();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start_OperationMode()
	{

	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Switch2VRMode()
	{
		canvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
		canvasMain.transform.position = new Vector3(0, 0.781f, 0.672f);
		canvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
		canvasMain.GetComponent<GraphicRaycaster>().enabled = false;
		canvasMain.AddComponent<WorldCanvasRaycast>();
		eventSystem.GetComponent<StandaloneInputModule>().enabled = false;
		eventSystem.AddComponent<VRInputModule>();
		eventSystem.AddComponent<VRPointer>();

		Camera cam = GetComponent<Camera>();
		if (cam != null)
		{
			cam.cullingMask = 0;
			cam.clearFlags = CameraClearFlags.SolidColor;
			cam.backgroundColor = color_Background_PC;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void FirstUpdate_Encryption()
	{
		try
		{
			// The path is cached in Lab3D; a failure is only logged and the date check still runs.
			Lab3D.str_Application_persistentDataPath = Application.persistentDataPath;
		}
		catch (Exception)
		{
			Debug.LogError("不支持获取持久化数据路径");
		}

		// Once the local clock reaches LimitTime, no scene is loaded and the user is only offered
		// a way to quit.
		if (DateTime.Now >= LimitTime)
		{
			Lab3D.ShowMessageBoxForClose("软件已到期，请重新购买", Lab3D.MessageBoxType_Quit, 0, null);

			// The Exit button gets its quit listener only if an object named Notice exists at this
			// moment.
			GameObject notice = GameObject.Find("Notice");

			if (notice != null)
			{
				notice.transform.Find("Exit").GetComponent<Button>().onClick.AddListener(delegate
				{
					Application.Quit();
					Debug.Log("应用程序退出!");
				});
			}
			// Removes the startup panel if Start_Mask showed it.
			CloseMask();
			return;
		}

		EnterScene();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update_Encryption()
	{

	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Awake_SceneMgr()
	{
		// Element 0 is the executable path, so the first user argument is at index 1; further
		// arguments are ignored.
		string[] strArr = System.Environment.GetCommandLineArgs();
		if (strArr.Length > 1)
		{
			scene_Load = strArr[1];
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void EnterScene()
	{
		if (ct_LoadScene == null)
		{
			// With no argument, the home scene loads asynchronously; otherwise the name is checked
			// in Partial_LoadLabScene, which loads synchronously.
			if (scene_Load == string.Empty)
			{
				ct_LoadScene = StartCoroutine(Ct_LoadScene());
			}
			else
			{
				Partial_LoadLabScene(scene_Load);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator Ct_LoadScene()
	{
		AsyncOperation ao = SceneManager.LoadSceneAsync(Partial_GetHomeScene());
		// With this set to true, the scene activates as soon as loading finishes.
		ao.allowSceneActivation = true;
		yield return ao;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start_Mask()
	{
		if (isFirstLoad)
		{
			isMask = true;
			OpenMask_PC();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void CloseMask()
	{
		// isMask makes closing idempotent: a second call does nothing.
		if (isMask)
		{
			isMask = false;
			CloseMask_PC(true);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void OpenMask_PC()
	{
		panel_Background.SetActive(true);
		panel_Background.GetComponent<Image>().color = color_Background_PC;
		// The panel stays visible but does not catch pointer events, so UI beneath it stays
		// clickable.
		panel_Background.GetComponent<Image>().raycastTarget = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void CloseMask_PC(bool isFade)
	{
		// When fading, the panel is deactivated at the end of Ct_FadeEnter_PC instead of
		// immediately.
		if (isFade)
		{
			ct_Fade_PC = StartCoroutine(Ct_FadeEnter_PC(time_Fade));
			return;
		}

		panel_Background.SetActive(false);
	}

	/// <summary>
	/// Lowers the panel's alpha linearly from 1 to 0 over time_Fade seconds, updating at each frame
	/// end, then deactivates the panel. For time_Fade = 1 and 0.25 s elapsed, alpha is 0.75. If the
	/// first deltaTime already reaches time_Fade, the loop is skipped and the panel hides at once.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator Ct_FadeEnter_PC(float time_Fade)
	{
		float time = 0.0f;
		Color color = color_Background_PC;
		Image image = panel_Background.GetComponent<Image>();
		image.color = color_Background_PC;

		time += Time.deltaTime;
		while (time < time_Fade)
		{
			// Only alpha changes; the RGB values of color_Background_PC are kept.
			color.a = 1 - time / time_Fade;
			image.color = color;
			yield return new WaitForEndOfFrame();
			time += Time.deltaTime;
		}

		color.a = 0;
		image.color = color;

		panel_Background.SetActive(false);

		yield break;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start_UI()
	{
		// Centres the debug text and halves its scale; the overflow settings let long debug
		// strings run past the rect instead of being wrapped or cut off.
		RectTransform rectTransform = text_StrDebug.GetComponent<RectTransform>();
		rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
		rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
		rectTransform.pivot = new Vector2(0.5f, 0.5f);
		rectTransform.anchoredPosition = Vector2.zero;
		rectTransform.localScale = new Vector3(0.5f, 0.5f, 1.0f);

		Text text = text_StrDebug.GetComponent<Text>();
		text.color = Color.yellow;
		text.fontSize = 28;
		text.horizontalOverflow = HorizontalWrapMode.Overflow;
		text.verticalOverflow = VerticalWrapMode.Overflow;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator Ct_WaitForSeconds(float time, Fun fun)
	{
		yield return new WaitForSeconds(time);
		if (fun != null)
		{
			fun();
		}
		yield break;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator Ct_EndFrame(Fun fun)
	{
		yield return new WaitForEndOfFrame();
		if (fun != null)
		{
			fun();
		}
		yield break;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnDestroy()
	{
		// Restores the flag that Awake cleared.
		InputFieldMagnger.isFollow = true;

		if (mask_VR)
		{
			mask_VR.SetActive(false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnApplicationQuit()
	{
		// Erases every stored PlayerPrefs key on quit, then requests a 1600×900 windowed
		// resolution.
		PlayerPrefs.DeleteAll();
		Screen.SetResolution(1600, 900, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	string Partial_GetHomeScene()
	{
		return "Scene_Home";
	}

	/// <summary>
	/// Stores the incoming string unchanged in Lab3D.strDeviceID; nothing here decodes it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AndroidGetMessage(string strEnCodeMessage)
	{
		Lab3D.strDeviceID = strEnCodeMessage;
	}

	/// <summary>
	/// Decrypts Base64 AES-CBC text with PKCS7 padding, using key and iv as UTF-8 bytes. The key
	/// must encode to 16, 24 or 32 bytes and the IV to 16, or the setters throw. Invalid Base64
	/// throws FormatException, and a wrong key usually surfaces as a padding
	/// CryptographicException.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string AESDecrypt(string text, string key, string iv = "1234523589356780")
	{
		byte[] key2 = Encoding.UTF8.GetBytes(key);
		byte[] iv2 = Encoding.UTF8.GetBytes(iv);
		byte[] sorce = Convert.FromBase64String(text);

		System.Security.Cryptography.RijndaelManaged rDel = new System.Security.Cryptography.RijndaelManaged();
		rDel.Key = key2;
		rDel.IV = iv2;
		rDel.Mode = System.Security.Cryptography.CipherMode.CBC;
		rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
		System.Security.Cryptography.ICryptoTransform cTransform = rDel.CreateDecryptor();
		byte[] decryptedBytes = cTransform.TransformFinalBlock(sorce, 0, sorce.Length);
		return UTF8Encoding.UTF8.GetString(decryptedBytes);
	}

	/// <summary>
	/// Hashes the UTF-8 bytes of code and returns the 16-byte digest as 32 lowercase hex
	/// characters, two per byte.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string MD5(string code)
	{
		System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
		byte[] bytes = Encoding.UTF8.GetBytes(code);
		byte[] result = md5.ComputeHash(bytes);
		StringBuilder stringBuilder = new StringBuilder();
		foreach (byte item_Convert in result)
		{
			stringBuilder.Append(item_Convert.ToString("x2"));
		}
		return stringBuilder.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Partial_LoadLabScene(string mes)
	{
		// If the requested scene is already active, the method returns early and Lab3D.Init is not
		// run again.
		Scene currentScene = SceneManager.GetActiveScene();
		if (mes == currentScene.name)
			return;

		Lab3D.Init();
		bool exist = false;

		yanShiName.Add("姿态_肌肉_Victor");
		yanShiName.Add("姿态_骨骼_Victor");
		yanShiName.Add("phy_velverio_090");
		yanShiName.Add("姿态_肌肉_Examples");
		yanShiName.Add("phy_velverio_112");
		yanShiName.Add("姿态_关节_王明");
		yanShiName.Add("姿态_肌肉_gallery_李强新版");
		yanShiName.Add("phy_velverio_026");
		yanShiName.Add("姿态_关节_Wangming");
		yanShiName.Add("phyR_sunlei_054");
		yanShiName.Add("phy_velverio_047");
		yanShiName.Add("姿态_肌肉_Biotac");
		yanShiName.Add("姿态_骨骼_王明");
		// Only exact, case-sensitive matches with the list load; any other argument falls back to
		// the home scene.
		for (int i = 0; i < yanShiName.Count; ++i)
		{
			if (mes == yanShiName[i])
			{
				SceneManager.LoadScene(mes);
				exist = true;
			}
		}

		if (!exist)
		{
			SceneManager.LoadScene(Partial_GetHomeScene());
		}
	}
}
