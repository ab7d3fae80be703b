using System;
using System.IO;
using System.Threading;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Valve.VR;
using Xunit;

namespace Lab.Tests
{
	public class StandInTests
	{
		[Fact]
		public void AClientQuitWhileItsReceiveThreadIsBlockedIsLoggedAndTheProgramGoesOn()
		{
			PlayerLoop.Reset();
			LicenceServer server = new LicenceServer(0);
			server.Start();
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			try
			{
				GameObject go = new GameObject("TcpClient");
				TcpClient_S client = go.AddComponent<TcpClient_S>();
				client.strIP = "127.0.0.1";
				client.strPort = server.Port.ToString();
				PlayerLoop.Step();
				client.InitSocket();
				for (int i = 0; i < 500 && !client.bSocketConnected; i++) Thread.Sleep(10);
				Assert.True(client.bSocketConnected);
				Thread.Sleep(100); // the receive thread waits for the next message

				// The client is destroyed, so it quits, while the main thread writes the log.
				TextWriter logWriter = TextWriter.Synchronized(log);
				Console.SetOut(logWriter);
				lock (logWriter)
				{
					UnityEngine.Object.Destroy(go);
					PlayerLoop.Step();
					Thread.Sleep(200);
				}
				for (int i = 0; i < 500 && !log.ToString().Contains("SocketException"); i++) Thread.Sleep(10);
			}
			finally
			{
				Console.SetOut(console);
				server.Stop();
			}
			Assert.Contains("at TcpClient_S.SocketReceive()", log.ToString());
		}

		// The VR controller on an inactive rig, with its tips and its actions as the Inspector binds them.
		static JD_VR_Ctr Controller(GameObject rig)
		{
			JD_VR_Ctr ctr = rig.AddComponent<JD_VR_Ctr>();
			ctr.HandModel = new GameObject("Controller");
			ctr.Tips = new GameObject("Tips");
			new GameObject("TipView").transform.SetParent(ctr.Tips.transform);
			new GameObject("TipText").AddComponent<TextMesh>().transform.SetParent(ctr.Tips.transform);
			ctr.uiInteractAction = new SteamVR_Action_Boolean();
			ctr.hapticAction = new SteamVR_Action_Boolean();
			ctr.touch = new SteamVR_Action_Boolean();
			ctr.menu = new SteamVR_Action_Boolean();
			ctr.touchPos = new SteamVR_Action_Vector2();
			return ctr;
		}

		// The VR mode's layout (BeforeStart.Switch2VRMode): a world-space canvas, the VR input module and pointer.
		static GameObject VRCanvas()
		{
			GameObject canvas = new GameObject("CanvasMain");
			canvas.AddComponent<Canvas>().renderMode = RenderMode.WorldSpace;
			canvas.AddComponent<WorldCanvasRaycast>();
			canvas.transform.position = new Vector3(0, 0.781f, 0.672f);
			canvas.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
			GameObject eventSystem = new GameObject("EventSystem");
			eventSystem.AddComponent<EventSystem>();
			eventSystem.AddComponent<StandaloneInputModule>().enabled = false;
			eventSystem.AddComponent<VRInputModule>();
			eventSystem.AddComponent<VRPointer>();
			return canvas;
		}

		[Fact]
		public void ATriggerPullOnTheVRControllerClicksTheButtonItPointsAt()
		{
			PlayerLoop.Reset();
			CameraMain_S.IsChange = false;
			try
			{
				GameObject canvas = VRCanvas();
				GameObject buttonObject = new GameObject("Button");
				buttonObject.AddComponent<Image>();
				buttonObject.transform.SetParent(canvas.transform, false);
				int clicks = 0;
				buttonObject.AddComponent<Button>().onClick.AddListener(() => clicks++);

				// The controller, held at the canvas's height, points at the button.
				GameObject rig = new GameObject("VRRig");
				rig.SetActive(false);
				JD_VR_Ctr ctr = Controller(rig);
				ctr.HandModel.transform.position = new Vector3(0, 0.781f, 0);
				rig.SetActive(true);
				for (int i = 0; i < 3; i++) PlayerLoop.Step();
				Assert.Equal(0, clicks);

				// The scene's CameraMain is not built: the first pull logs its absence and goes on.
				ctr.uiInteractAction.SetState(true);
				for (int i = 0; i < 3; i++) PlayerLoop.Step();
				Assert.Equal(0, clicks);
				ctr.uiInteractAction.SetState(false);
				for (int i = 0; i < 3; i++) PlayerLoop.Step();
				Assert.Equal(1, clicks);
			}
			finally { CameraMain_S.IsChange = false; }
		}

		[Fact]
		public void TheTouchpadHeldForwardInTheDebugModeRaisesTheHeadAndItsShownHeight()
		{
			PlayerLoop.Reset();
			GameObject rig = new GameObject("VRRig");
			rig.SetActive(false);
			JD_VR_Ctr ctr = Controller(rig);
			ctr.HeadCamer = new GameObject("Camera (head)");
			ctr.HeadCamer.transform.SetParent(rig.transform, false);
			ctr.HeadCamer.transform.localPosition = new Vector3(0, 1.6f, 0);
			rig.SetActive(true);
			try
			{
				// P switches the debug mode on: the tips show the head's height above the ground.
				Input.SetKey(KeyCode.P, true);
				PlayerLoop.Step();
				Input.SetKey(KeyCode.P, false);
				for (int i = 0; i < 3; i++) PlayerLoop.Step();
				Assert.Equal(1.6f, ctr.HeadCamer.transform.position.y, 3);

				// A finger on the pad's upper half, for one second.
				ctr.touchPos.SetAxis(new Vector2(0, 1));
				ctr.touch.SetState(true);
				for (int i = 0; i < 60; i++) PlayerLoop.Step();

				Assert.Equal(2.1f, ctr.HeadCamer.transform.position.y, 1);
				Assert.Equal("身高 " + ctr.HeadCamer.transform.position.y.ToString("#0.00") + " 米", ctr.Tips.GetComponentInChildren<TextMesh>().text);
			}
			finally
			{
				ShowLine.DeBugging = false;
				ShowLine.isAxisTouch = false;
				ShowLine.TouchInt = 0;
			}
		}

		[Fact]
		public void APadClickAndReleaseTeleportsThePlayerToWhereTheArcMeetsTheFloorAhead()
		{
			PlayerLoop.Reset();
			GameObject floor = new GameObject("Floor");
			floor.AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
			floor.transform.position = new Vector3(0, -0.5f, 0);
			GameObject rig = new GameObject("VRRig");
			rig.SetActive(false);
			JD_VR_Ctr ctr = Controller(rig);
			ctr.arcDuration = 1;
			ctr.Line_Parent = new GameObject("Line_Parent");
			ctr.BiaoDian = new GameObject("BiaoDian");
			ctr.HeadCamer = new GameObject("Camera (head)");
			ctr.HeadCamer.transform.SetParent(rig.transform, false);
			ctr.HeadCamer.transform.localPosition = new Vector3(0, 1.6f, 0);
			// The controller held level at 1.2 m, pointing ahead (+z): the arc falls to the floor about 2 m ahead.
			ctr.HandModel.transform.position = new Vector3(0, 1.2f, 0);
			rig.SetActive(true);
			PlayerLoop.Step();
			Assert.Equal(-0.5f, rig.transform.position.z, 3);

			// A finger on the pad's upper half clicks it, holds, then lets go.
			ctr.touchPos.SetAxis(new Vector2(0, 1));
			ctr.touch.SetState(true);
			ctr.hapticAction.SetState(true);
			for (int i = 0; i < 5; i++) PlayerLoop.Step();
			ctr.hapticAction.SetState(false);
			ctr.touch.SetState(false);
			for (int i = 0; i < 3; i++) PlayerLoop.Step();

			// Lifted 0.1 m above the floor, the head over the landing point.
			Assert.Equal(0.1f, rig.transform.position.y, 3);
			Assert.Equal(2f, rig.transform.position.z, 1);
		}

		[Fact]
		public void TheTriggerHeldWhileThePointerSweepsAcrossAPanelsHandleDragsThePanelAlong()
		{
			PlayerLoop.Reset();
			CameraMain_S.IsChange = false;
			try
			{
				// A panel on the canvas, moved by its handle: an image with PanelMove (internal to the scripts, so named).
				GameObject canvas = VRCanvas();
				RectTransform panel = new GameObject("Panel").AddComponent<RectTransform>();
				panel.SetParent(canvas.transform, false);
				GameObject handle = new GameObject("Handle");
				handle.AddComponent<Image>();
				handle.AddComponent(typeof(JD_VR_Ctr).Assembly.GetType("PanelMove"));
				handle.transform.SetParent(panel, false);
				GameObject rig = new GameObject("VRRig");
				rig.SetActive(false);
				JD_VR_Ctr ctr = Controller(rig);
				ctr.HandModel.transform.position = new Vector3(0, 0.781f, 0);
				rig.SetActive(true);
				ctr.uiInteractAction.SetState(true);
				for (int i = 0; i < 3; i++) PlayerLoop.Step();

				// The pointer sweeps 0.1 m (29 canvas units) to the right, 1 cm a frame. Nothing fills the pointer's hovered
				// list, so each drag ends the next frame and begins again the one after: the panel lags a frame at most.
				for (int i = 0; i < 10; i++)
				{
					ctr.HandModel.transform.position += new Vector3(0.01f, 0, 0);
					PlayerLoop.Step();
				}
				Assert.InRange(panel.anchoredPosition.x, 25f, 29f);
				Assert.Equal(0f, panel.anchoredPosition.y, 3);
			}
			finally
			{
				CameraMain_S.IsChange = false;
				ShowLine.isTriggerPressed = false;
			}
		}

		[Fact]
		public void WhileThePadIsHeldTheArcsDashThatReachesTheFloorIsShown()
		{
			PlayerLoop.Reset();
			GameObject rig = new GameObject("VRRig");
			rig.SetActive(false);
			JD_VR_Ctr ctr = Controller(rig);
			// Held level at 1.2 m over a floor at 0: the arc meets it about 2 m ahead, within its first dash and gap.
			ctr.HandModel.transform.position = new Vector3(0, 1.2f, 0);
			BoxCollider floor = new GameObject("Floor").AddComponent<BoxCollider>();
			floor.size = new Vector3(20, 1, 20);
			floor.transform.position = new Vector3(0, -0.5f, 0);
			ctr.arcDuration = 1;
			ctr.Line_Parent = new GameObject("Line_Parent");
			ctr.BiaoDian = new GameObject("BiaoDian");
			ctr.HeadCamer = new GameObject("Camera (head)");
			ctr.HeadCamer.transform.SetParent(rig.transform, false);
			rig.SetActive(true);
			ctr.touchPos.SetAxis(new Vector2(0, 1));
			ctr.touch.SetState(true);
			ctr.hapticAction.SetState(true);
			for (int i = 0; i < 3; i++) PlayerLoop.Step();
			LineRenderer[] dashes = ctr.Line_Parent.GetComponentsInChildren<LineRenderer>();
			ctr.hapticAction.SetState(false);
			ctr.touch.SetState(false);
			for (int i = 0; i < 3; i++) PlayerLoop.Step();
			Assert.Contains(dashes, d => d.enabled);
		}

		[Fact]
		public void AVRHighlightOnAPartThatIsNotPointedAtLeavesItsOwnMaterialsAlone()
		{
			PlayerLoop.Reset();
			ShowLine.ObjInSelecting = null;
			GameObject part = new GameObject("Part");
			Material body = new Material((Shader)null), glass = new Material((Shader)null);
			part.AddComponent<MeshRenderer>().sharedMaterials = new[] { body, glass };
			part.AddComponent<VR_Hight>();
			for (int i = 0; i < 3; i++) PlayerLoop.Step();
			Assert.Equal(new[] { body, glass }, part.GetComponent<MeshRenderer>().sharedMaterials);
		}

		[Fact]
		public void ATriggerPulledOnAButtonAndReleasedAfterThePointerLeftItDoesNotClickIt()
		{
			PlayerLoop.Reset();
			CameraMain_S.IsChange = false;
			try
			{
				GameObject canvas = VRCanvas();
				GameObject rig = new GameObject("VRRig");
				rig.SetActive(false);
				JD_VR_Ctr ctr = Controller(rig);
				ctr.HandModel.transform.position = new Vector3(0, 0.781f, 0);
				rig.SetActive(true);
				int clicks = 0;
				GameObject buttonObject = new GameObject("Button");
				buttonObject.AddComponent<Image>();
				buttonObject.transform.SetParent(canvas.transform, false);
				buttonObject.AddComponent<Button>().onClick.AddListener(() => clicks++);
				ctr.uiInteractAction.SetState(true);
				for (int i = 0; i < 3; i++) PlayerLoop.Step();

				// Still held, the pointer moves 0.5 m to the right, off the button, before the release.
				ctr.HandModel.transform.position += new Vector3(0.5f, 0, 0);
				PlayerLoop.Step();
				ctr.uiInteractAction.SetState(false);
				for (int i = 0; i < 3; i++) PlayerLoop.Step();
				Assert.Equal(0, clicks);
			}
			finally
			{
				CameraMain_S.IsChange = false;
				ShowLine.isTriggerPressed = false;
			}
		}
	}
}
