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

		[Fact]
		public void ATriggerPullOnTheVRControllerClicksTheButtonItPointsAt()
		{
			PlayerLoop.Reset();
			CameraMain_S.IsChange = false;
			try
			{
				// The VR mode's layout (BeforeStart.Switch2VRMode): a world-space canvas, the VR input module and pointer.
				GameObject canvas = new GameObject("CanvasMain");
				canvas.AddComponent<Canvas>().renderMode = RenderMode.WorldSpace;
				canvas.AddComponent<WorldCanvasRaycast>();
				canvas.transform.position = new Vector3(0, 0.781f, 0.672f);
				canvas.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
				GameObject buttonObject = new GameObject("Button");
				buttonObject.AddComponent<Image>();
				buttonObject.transform.SetParent(canvas.transform, false);
				int clicks = 0;
				buttonObject.AddComponent<Button>().onClick.AddListener(() => clicks++);
				GameObject eventSystem = new GameObject("EventSystem");
				eventSystem.AddComponent<EventSystem>();
				eventSystem.AddComponent<StandaloneInputModule>().enabled = false;
				eventSystem.AddComponent<VRInputModule>();
				eventSystem.AddComponent<VRPointer>();

				// The controller, held at the canvas's height, points at the button; its actions as the Inspector binds them.
				GameObject rig = new GameObject("VRRig");
				rig.SetActive(false);
				JD_VR_Ctr ctr = rig.AddComponent<JD_VR_Ctr>();
				ctr.HandModel = new GameObject("Controller");
				ctr.HandModel.transform.position = new Vector3(0, 0.781f, 0);
				ctr.Tips = new GameObject("Tips");
				new GameObject("TipView").transform.SetParent(ctr.Tips.transform);
				new GameObject("TipText").AddComponent<TextMesh>().transform.SetParent(ctr.Tips.transform);
				ctr.uiInteractAction = new SteamVR_Action_Boolean();
				ctr.hapticAction = new SteamVR_Action_Boolean();
				ctr.touch = new SteamVR_Action_Boolean();
				ctr.menu = new SteamVR_Action_Boolean();
				ctr.touchPos = new SteamVR_Action_Vector2();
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
	}
}
