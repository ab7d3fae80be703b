/*
 * Builds the main toolbar canvas and the lab browser in code, laid out as the scenes hold them,
 * and drives them through the player loop frame by frame. The toolbar, camera and browser share
 * static state in Lab3D, CameraMain_S and Phy_Velverio_Labs. So each test first resets the loop
 * and that state before building anything. The toolbar and camera are filled in while inactive and
 * then switched on, so their Awake and OnEnable see a complete layout.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShellTests
{
	/// <summary>
	/// Each hint is a named child of the canvas, with one child object that holds a Text component.
	/// </summary>
	static GameObject Hint(GameObject canvas, string name)
	{
		GameObject hint = new GameObject(name);
		hint.transform.SetParent(canvas.transform);
		GameObject text = new GameObject("Text");
		text.AddComponent<Text>();
		text.transform.SetParent(hint.transform);
		return hint;
	}

	// The toolbar on its canvas, as the scene holds it; it starts with the next frame.
	internal static _CanvasMain_S Toolbar()
	{
		GameObject canvas = new GameObject("CanvasMain");
		// The canvas stays inactive while its fields are assigned, because Unity holds back Awake
		// and OnEnable of components added to an inactive object until it is switched on.
		canvas.SetActive(false);
		canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(1600, 900);
		_CanvasMain_S toolbar = canvas.AddComponent<_CanvasMain_S>();
		toolbar.gmeHintHome = Hint(canvas, "HintHome");
		toolbar.gmeHintInitCamera = Hint(canvas, "HintInitCamera");
		toolbar.gmeHintInitBlackboard = Hint(canvas, "HintInitBlackboard");
		toolbar.gmeHintLockCamera = Hint(canvas, "HintLockCamera");
		toolbar.gmeHint3D_VR = Hint(canvas, "Hint3D_VR");
		toolbar.gmeHintScreenCapture = Hint(canvas, "HintScreenCapture");
		toolbar.gmeHintScreenRecord = Hint(canvas, "HintScreenRecord");
		toolbar.gmeHintAbout = Hint(canvas, "HintAbout");
		toolbar.gmeHintQuit = Hint(canvas, "HintQuit");
		toolbar.gmeHintMain = Hint(canvas, "HintMain");
		toolbar.gmeHint3D = Hint(canvas, "Hint3D");
		toolbar.gmeHintVR = Hint(canvas, "HintVR");
		toolbar.gmeHintDrawingBoard = Hint(canvas, "HintDrawingBoard");
		toolbar.gmeImageLogoDemo = new GameObject("ImageLogoDemo");
		toolbar.gmeImageLogoDemo.AddComponent<RectTransform>();
		toolbar.gmeImageLogoDemo.AddComponent<Image>().sprite = Resources.Load<Sprite>("Logo");
		// This panel is only parented, never assigned. The test later reads
		// toolbar.gmePanelShowModels, so the toolbar has to find it under the canvas by this name.
		new GameObject("gmePanelShowModels").transform.SetParent(canvas.transform);
		toolbar.BiaoDian = new GameObject("BiaoDian");
		toolbar.ShowPos = new GameObject("ShowPos").AddComponent<Text>();
		toolbar.gmeBlackBoard = new GameObject("BlackBoard");
		toolbar.gmeBlackBoard.AddComponent<RectTransform>().sizeDelta = new Vector2(400, 300);
		toolbar.gmeBlackBoard.transform.SetParent(canvas.transform);
		canvas.SetActive(true);
		return toolbar;
	}

	[Fact]
	public void Toolbar_AfterStart_OpensTheDisplayModePanelSwitchesTheCameraTo3DAndResetsIt()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		// The 3D setup that the 3D configuration file names.
		Lab3D.typeOf3D = "3DType_2";
		GameObject camera = new GameObject("CameraWorldMain");
		camera.SetActive(false);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraMain_S>();
		camera.SetActive(true);
		_CanvasMain_S toolbar = Toolbar();
		// Two frames, so Start has run on the camera and the toolbar before anything is clicked.
		PlayerLoop.Run(2);

		Assert.False(toolbar.gmeHintQuit.activeSelf);
		toolbar.OnShowModelSettingClick();
		Assert.True(toolbar.gmePanelShowModels.activeSelf);
		toolbar.SetShowModel_3D();
		Assert.False(toolbar.gmePanelShowModels.activeSelf);
		Assert.True(CameraMain_S.Is3D);
		// Is3D and the Lab3D settings are set by hand before InitCamera, whose effect is checked
		// only through Lab3D.isCameraInit.
		CameraMain_S.Is3D = false;
		Lab3D.typeOf3D = "Normal";
		Lab3D.showModel = "LED";
		toolbar.InitCamera();
		Assert.True(Lab3D.isCameraInit);
	}

	[Fact]
	public void LabBrowser_RunOnALockedLab_StaysLocked()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Phy_Velverio_Labs.init();
		// The browser stays inactive: only the lock and the progress bar that a run shows are looked at.
		GameObject home = new GameObject("Canvas_HomeTongBu");
		home.SetActive(false);
		_CanvasHomeTongBu_S browser = home.AddComponent<_CanvasHomeTongBu_S>();
		browser.slidrValue = new GameObject("Slider").AddComponent<Slider>();
		// The slider starts hidden, and a run that went ahead would show it, so its staying hidden
		// marks the run as refused.
		browser.slidrValue.gameObject.SetActive(false);

		Phy_Velverio_Labs.currentScene = "phy_velverio_097";
		browser.OnButtonRunDown();
		// Five frames give whatever OnButtonRunDown starts time to act before the checks.
		PlayerLoop.Run(5);
		Assert.False(browser.slidrValue.gameObject.activeSelf);
		Assert.NotEqual("phy_velverio_097", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		// Cleared because currentScene is static and would otherwise carry over into later tests.
		Phy_Velverio_Labs.currentScene = "";
	}
}
