/*
 * Drives the lab camera scripts frame by frame through PlayerLoop, with mouse and wheel input set
 * through Input. The tests check four things: a drag orbits the camera around its focus, the wheel
 * zooms, a click at screen centre reaches the tube, the toolbar's 3D and VR buttons retarget the
 * canvases, and a camera move still finishes at time scale 0. Each test begins with
 * PlayerLoop.Reset and Lab3D.Init because the world lives in static state. Static flags a test
 * changes are put back in finally blocks so they do not leak into later tests.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CameraTests
{
	[Fact]
	public void LabCamera_MouseDragOrbitsAndTheWheelZooms()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		// Mode flags are static and survive earlier tests, so both are cleared before the camera
		// starts.
		CameraMain_S.Is3D = CameraMain_S.IsVR = false;
		// Set to -1 first so the later check for 120 shows the camera's startup set the frame
		// rate.
		Application.targetFrameRate = -1;
		// A licensed run: the licence clients leave the lab unlocked.
		Lab3D.isUnlocked = true;
		// The lab's camera, placed by its first update, and the view camera the lab script sets up.
		GameObject cameraMain = new GameObject("CameraMain");
		// Kept inactive while its components are configured, so its scripts start only once
		// isFirstUpdate and the tag are in place.
		cameraMain.SetActive(false);
		cameraMain.tag = "MainCamera";
		Camera camera = cameraMain.AddComponent<Camera>();
		cameraMain.AddComponent<CameraMain_S>().isFirstUpdate = true;
		new GameObject("MainCamera").AddComponent<Camera>();
		new GameObject("Lab").AddComponent<bly_gao_LabSetting_qck>();
		// Console output is captured for the whole run so the last assert can check that nothing
		// printed an exception; the original writer is restored in finally.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			cameraMain.SetActive(true);
			PlayerLoop.Step();
			// Read after the first step, once the camera has been placed; the orbit and zoom
			// distances below are measured from this point.
			Vector3 focus = Lab3D.labScene.lookAtPositionNow1;
			Vector3 start = camera.transform.position;
			Assert.Equal(new Vector3(0f, 0.3f, -0.75f), start);
			Assert.Equal(60f, camera.fieldOfView);
			Assert.Equal(120, Application.targetFrameRate);

			// The button goes down in a frame of its own, then ten frames move the pointer 20 px
			// right each: 200 px across, none vertically.
			Input.SetMousePosition(new Vector3(800, 450, 0));
			Input.SetMouseButton(0, true);
			PlayerLoop.Step();
			for (int i = 1; i <= 10; i++)
			{
				Input.SetMousePosition(new Vector3(800 + 20 * i, 450, 0));
				PlayerLoop.Step();
			}
			Input.SetMouseButton(0, false);
			// Thirty more frames after release let the camera finish moving before its position is
			// read.
			PlayerLoop.Run(30);
			Vector3 orbited = camera.transform.position;
			// A purely horizontal drag must take x off 0 while keeping the distance to the focus
			// to 3 decimals, which is an orbit, not a pan.
			Assert.True(Mathf.Abs(orbited.x) > 0.1f, "orbit: " + orbited);
			Assert.Equal(Vector3.Distance(start, focus), Vector3.Distance(orbited, focus), 3);

			// The wheel axis is positive for a single frame only; after settling, the camera must
			// be at least 0.01 closer to the focus.
			Input.SetAxis("Mouse ScrollWheel", 0.1f);
			PlayerLoop.Step();
			Input.SetAxis("Mouse ScrollWheel", 0f);
			PlayerLoop.Run(30);
			Assert.True(Vector3.Distance(camera.transform.position, focus) < Vector3.Distance(orbited, focus) - 0.01f);
		}
		finally
		{
			Console.SetOut(console);
			// Relocked so later tests start from the default licence state.
			Lab3D.isUnlocked = false;
		}
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void LabCamera_SetUpByTheScene_AClickMeetsTheTubeUnderThePointer()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera("MainCamera");
		// Each part gets a MeshRenderer; matLightLine is taken from one of them.
		GameObject Part(string name)
		{
			GameObject part = new GameObject(name);
			part.AddComponent<MeshRenderer>();
			return part;
		}
		// The scene: the tube at the camera's focus, the water, the beams, the markers and the panel.
		GameObject lab = new GameObject("guangshizhengyangchuanbode");
		// Inactive until every field is assigned, so the scene script starts with all of its
		// references set.
		lab.SetActive(false);
		lab.AddComponent<Lab3D.titleCorrType>();
		lab.AddComponent<Lab3D.notesCorrType>();
		guangshizhengyangchuanbode scene = lab.AddComponent<guangshizhengyangchuanbode>();
		scene.CanMoveDiGuan = Part("CanMoveDiGuan");
		scene.CanMoveDiGuan.transform.position = new Vector3(0, 0.3f, 0);
		// A thin 0.03 × 0.2 × 0.03 box at the tube's position, so a ray only hits it near the
		// screen centre.
		scene.CanMoveDiGuan.AddComponent<BoxCollider>().size = new Vector3(0.03f, 0.2f, 0.03f);
		scene.QieMian = Part("QieMian");
		scene.ShuiMian = Part("ShuiMian");
		scene.line = Part("line");
		scene.jiGuangBiXin = Part("jiGuangBiXin");
		scene.shui = Part("shui").transform;
		scene.guang = Part("guang").transform;
		scene.matLightLine = Part("LightLine").GetComponent<MeshRenderer>();
		scene.dot = Part("dot").transform;
		scene.dot1 = Part("dot1").transform;
		scene.dot2 = Part("dot2").transform;
		scene.dot3 = Part("dot3").transform;
		scene.Point1 = Part("Point1").transform;
		scene.Point2 = Part("Point2").transform;
		scene.Point3 = Part("Point3").transform;
		scene.Point4 = Part("Point4").transform;
		scene.scrbar = Frames.Ui<Scrollbar>("Scrollbar");
		scene.textLight = Frames.Ui<Text>("TextLight");
		scene.textBtnOpenOff = Frames.Ui<Text>("TextOpenOff");
		scene.textBtnReset = Frames.Ui<Text>("TextReset");
		lab.SetActive(true);
		PlayerLoop.Step();

		// A click at the middle of the screen, where the lab camera looks at the tube.
		Input.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
		// Press and release fall in separate frames; a scrollbar value of 1 is what the hit on the
		// tube produces.
		Input.SetMouseButton(0, true);
		PlayerLoop.Step();
		Input.SetMouseButton(0, false);
		PlayerLoop.Step();
		Assert.Equal(1f, scene.scrbar.value);
	}

	[Fact]
	public void DisplayButtons_3DThenVR_TurnTheCanvasesToTheirCamerasAndAClickGivesTheUiBackToTheMouse()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		// The prefabs: the 3D eye rig, and the VR mode's UI camera and canvas camera.
		GameObject eyes = new GameObject("Camera_N3D");
		eyes.AddComponent<Camera>();
		// The prefabs are registered under the resource paths the display-mode code loads them
		// from.
		Resources.Put("Camera_N3D", eyes);
		GameObject uiCamera = new GameObject("UICamera");
		uiCamera.AddComponent<Camera>();
		Resources.Put("Prefab/UICamera", uiCamera);
		Resources.Put("Prefab/CavMainCamer", new GameObject("CavMainCamer"));
		// The scene: the main canvas, the lab canvas, the event system with mouse input, and the camera.
		Canvas canvasMain = new GameObject("CanvasMain").AddComponent<Canvas>();
		GameObject labCanvas = new GameObject("CanvasLab");
		labCanvas.AddComponent<RectTransform>();
		labCanvas.AddComponent<Canvas>();
		labCanvas.AddComponent<GraphicRaycaster>();
		GameObject events = new GameObject("VRRemote");
		StandaloneInputModule mouseInput = events.AddComponent<StandaloneInputModule>();
		GameObject camera = new GameObject("CameraWorldMain");
		camera.SetActive(false);
		camera.AddComponent<Camera>();
		CameraMain_S cameraMain = camera.AddComponent<CameraMain_S>();
		cameraMain.gmeCanvas = labCanvas;
		cameraMain.EnveManger = events;
		// The canvas size whose 1000 height the UI camera distance below is based on.
		cameraMain._canvasScl = new Vector2(1600, 1000);
		camera.SetActive(true);
		_CanvasMain_S toolbar = ShellTests.Toolbar();
		PlayerLoop.Run(2);
		try
		{
			toolbar.SetShowModel_3D();
			Assert.True(CameraMain_S.Is3D);
			Camera eyeCamera = camera.transform.GetChild(0).GetComponent<Camera>();
			Assert.Same(eyeCamera, canvasMain.worldCamera);
			Assert.Same(eyeCamera, labCanvas.GetComponent<Canvas>().worldCamera);

			toolbar.SetShowModel_VR();
			Assert.True(CameraMain_S.IsVR);
			Assert.False(mouseInput.enabled);
			// The UI camera stands back from the 1000-high canvas so that it fills a 60 degree view.
			GameObject ui = GameObject.Find("UICamera(Clone)");
			// -1.75 / tan 30° is about -3.031, so the UI camera sits that far in front of the lab
			// canvas along z.
			Assert.Equal(-1.75f / Mathf.Tan(30 * Mathf.Deg2Rad), ui.transform.position.z - labCanvas.transform.position.z, 3);

			// A mouse click in the VR mode gives the UI back to the mouse.
			Input.SetMouseButton(0, true);
			PlayerLoop.Step();
			Input.SetMouseButton(0, false);
			Assert.True(mouseInput.enabled);
			Assert.False(events.GetComponent<VRInputModule>().enabled);
			Assert.True(labCanvas.GetComponent<GraphicRaycaster>().enabled);
		}
		finally
		{
			// The mode flags and showModel are static, so they are reset even when an assert
			// fails.
			CameraMain_S.Is3D = CameraMain_S.IsVR = CameraMain_S.IsChange = false;
			Lab3D.showModel = "LED";
		}
	}

	[Fact]
	public void CameraMove_WhileTheGameIsPaused_EndsOnTheTargetInsteadOfFreezing()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Camera camera = Frames.MainCamera();
		// At time scale 0, a move driven by scaled time would never advance; the test expects it
		// to end anyway.
		Time.timeScale = 0f;
		PlayerLoop.Step();
		bool ended = false;
		Vector3 end = new Vector3(0f, 0.45f, -0.8f);
		// Run on a worker task so a move that never returns fails the 5 s Wait instead of hanging
		// the run.
		var move = System.Threading.Tasks.Task.Run(() => JD_Tools.CameraMove(end, new Vector3(0f, 0.25f, 0f), () => ended = true, 5, 5));
		Assert.True(move.Wait(5000), "the camera move never ends");
		Assert.True(ended);
		Assert.Equal(end, camera.transform.position);
		Assert.Equal(new Vector3(0f, 0.25f, 0f), Lab3D.labScene.lookAtPositionNow1);
	}
}
