/*
 * Tests the lab's network clients against local TCP servers created in the test. Each server is
 * made with port 0, started, addressed over loopback through its Port property, and stopped in a
 * finally block. The clients do part of their work on other threads, so StepUntil sleeps 5 ms
 * between frames. Lab3D's unlock flags are reset before each run, because they are static and are
 * checked afterwards.
 */
using System;
using System.Threading;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Lab.Tests
{
	public class NetTests
	{
		static InputField Field(string name, string text)
		{
			InputField field = new GameObject(name).AddComponent<InputField>();
			field.text = text;
			return field;
		}

		// Steps frames, letting the client's thread work between them, until done() holds.
		static bool StepUntil(Func<bool> done, int maxFrames = 600)
		{
			// done() is checked before each frame, and once more after the loop for the result.
			// 600 frames with 5 ms sleeps wait at least 3 s.
			for (int i = 0; i < maxFrames && !done(); i++)
			{
				PlayerLoop.Step();
				Thread.Sleep(5);
			}
			return done();
		}

		[Fact]
		public void NetworkUnlockRefusedByTheLicenceStandInStaysLocked()
		{
			PlayerLoop.Reset();
			Lab3D.isUnlocked = false;
			LicenceServer server = new LicenceServer(0);
			server.Start();
			try
			{
				TcpClient_S client = new GameObject("TcpClient").AddComponent<TcpClient_S>();
				_IP_Port_Setting_S setting = new GameObject("IPPortSetting").AddComponent<_IP_Port_Setting_S>();
				setting.gmeTcpClient = client.gameObject;
				setting.InputFieldIP = Field("IP", "");
				setting.InputFieldPort = Field("Port", "");
				// The fields start empty and are filled after the first frame, so the values typed
				// here replace anything set at start-up.
				PlayerLoop.Step();
				setting.InputFieldIP.text = "127.0.0.1";
				setting.InputFieldPort.text = server.Port.ToString();
				setting.OnButtonOKClick();

				// An iState of 3 or more marks a finished exchange; the refused unlock must end at
				// 4 and leave the lab locked.
				Assert.True(StepUntil(() => client.iState >= 3));
				Assert.Equal(4, client.iState);
				Assert.False(Lab3D.isUnlocked);
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void SerialActivationAgainstTheLicenceStandInShowsItsRefusalStaysLockedAndALaterAttemptTimesOut()
		{
			PlayerLoop.Reset();
			Lab3D.isUnlocked = false;
			Lab3D.isNetPassed = false;
			LicenceServer server = new LicenceServer(0);
			server.Start();
			try
			{
				// The client as the scene holds it: inactive, its address set before its Awake.
				GameObject gmeClient = new GameObject("SNUserTCPClient");
				gmeClient.SetActive(false);
				_SN_TCPClient_S client = gmeClient.AddComponent<_SN_TCPClient_S>();
				client.textNotes = new GameObject("TextNotes").AddComponent<Text>();
				client.strIP = "127.0.0.1";
				client.strPort = server.Port.ToString();

				_SN_User_Setting_S panel = new GameObject("UserSettingPanel").AddComponent<_SN_User_Setting_S>();
				panel.inputField_SN = Field("SN", "0123456789ABCDEF");
				panel.inputField_Email = Field("Email", "li@example.org");
				panel.inputField_UserName = Field("User", "li");
				panel.inputField_UnitName = Field("Unit", "school");
				panel.gmeSNUserTCPClient = gmeClient;
				PlayerLoop.Step();
				panel.OnButtonOKClick();

				// When the exchange ends, the client deactivates its own GameObject.
				Assert.True(StepUntil(() => !gmeClient.activeSelf, 200));
				Assert.Equal("TIP_E", client.textNotes.text);
				Assert.False(gmeClient.activeSelf);
				Assert.False(Lab3D.isUnlocked);
				Assert.False(Lab3D.isNetPassed);

				// With the server gone, a second attempt cannot connect and gives up after 5 s.
				server.Stop();
				panel.OnButtonOKClick();
				// Frames.RunUntil does not sleep; 400 frames at 60 a second are about 6.7 s,
				// enough for the 5 s give-up.
				Assert.True(Frames.RunUntil(() => !gmeClient.activeSelf, 400));
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void HomeServerShowMessageReachesAMessageBoxAndCloseQuits()
		{
			PlayerLoop.Reset();
			HomeServer server = new HomeServer(0);
			server.Start();
			try
			{
				SellaViaHomeServer_S client = new GameObject("HomeServerClient").AddComponent<SellaViaHomeServer_S>();
				client.strIP = "127.0.0.1";
				client.strPort = server.Port.ToString();
				// The connection counts once the server reports exactly one client.
				client.InitSocket();
				Assert.True(StepUntil(() => server.ClientCount == 1));

				// After the "showmessage " prefix, the rest of the line is the text the message
				// box must show.
				server.Send("showmessage The lab closes at five.");
				Assert.True(StepUntil(() => GameObject.Find("MessageBox") != null));
				Assert.Equal("The lab closes at five.", GameObject.Find("MessageBox").transform.Find("Message").GetComponent<Text>().text);

				server.Send("close");
				// Run(1) returning 0 is taken to mean the loop ran no frame, i.e. the application
				// quit after "close".
				Assert.True(StepUntil(() => PlayerLoop.Run(1) == 0, 400));
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void HostCallToLoadALabWhileLockedLoadsNothing()
		{
			PlayerLoop.Reset();
			Text text = new GameObject("TextStatus").AddComponent<Text>();
			SceneMainCameraMain main = new GameObject("Main Camera").AddComponent<SceneMainCameraMain>();
			PlayerLoop.Step();
			// The scene name is set after the first frame, so an unchanged "before" shows that no
			// scene was loaded.
			Lab3D.currentSceneName = "before";

			// "skip index,bytes...,key": the bytes decode to "physics".
			main.winFormLoadScene("0,17,81,64,74,80,2,74,abc");
			// Five frames give any scene load the time to start.
			for (int i = 0; i < 5; i++) PlayerLoop.Step();

			Assert.Equal("SCENE MAIN CAMERA MAIN", text.text);
			Assert.Equal("before", Lab3D.currentSceneName);
		}
	}
}
