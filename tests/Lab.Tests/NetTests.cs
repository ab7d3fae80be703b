using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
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

		static void WaitFor(Func<bool> done)
		{
			for (int i = 0; i < 500 && !done(); i++) Thread.Sleep(10);
			Assert.True(done());
		}

		[Fact]
		public void SerialActivationRefusedByTheServerShowsItsTipClosesTheClientAndStaysLocked()
		{
			PlayerLoop.Reset();
			Lab3D.isUnlocked = false;
			Lab3D.isNetPassed = false;
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Socket server = null;
			try
			{
				GameObject gmeClient = new GameObject("SNUserTCPClient");
				_SN_TCPClient_S client = gmeClient.AddComponent<_SN_TCPClient_S>();
				client.textNotes = new GameObject("TextNotes").AddComponent<Text>();
				// The setting points the client at the local stand-in, never at the address Awake writes.
				client.strIP = "127.0.0.1";
				client.strPort = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();

				_SN_User_Setting_S panel = new GameObject("UserSettingPanel").AddComponent<_SN_User_Setting_S>();
				panel.inputField_SN = Field("SN", "0123456789ABCDEF");
				panel.inputField_Email = Field("Email", "li@example.org");
				panel.inputField_UserName = Field("User", "li");
				panel.inputField_UnitName = Field("Unit", "school");
				panel.gmeSNUserTCPClient = gmeClient;
				PlayerLoop.Step();
				panel.OnButtonOKClick();

				server = listener.AcceptSocket();
				server.ReceiveTimeout = 5000;
				server.Send(Encoding.UTF8.GetBytes("hello"));
				WaitFor(() => client.bSocketConnected);
				PlayerLoop.Step();

				// The request: 0x00, the 8-digit password in clear, then the locked message.
				byte[] request = new byte[4096];
				int len = 0;
				while (len < 9) len += server.Receive(request, len, request.Length - len, SocketFlags.None);
				Assert.Equal(0, request[0]);
				byte[] pw = new byte[8];
				Buffer.BlockCopy(request, 1, pw, 0, 8);

				// The stand-in always refuses: "CC@", the GUID at 6, the AES body at 39, "?" at the end.
				string guid = Guid.NewGuid().ToString("N");
				string reply = "CC@000" + guid + "|" + _SN_TCPClient_S.AESEncrypt("STATE_E", guid, "0123456789abcdef") + "000?";
				byte[] data = Encoding.UTF8.GetBytes(reply);
				_SN_TCPClient_S.BytesLock(data, data.Length, pw, pw.Length);
				server.Send(data);
				WaitFor(() => client.iState == 4);
				PlayerLoop.Step();

				Assert.Equal("TIP_E", client.textNotes.text);
				Assert.False(gmeClient.activeSelf);
				Assert.Equal(0, client.iState);
				Assert.False(Lab3D.isUnlocked);
				Assert.False(Lab3D.isNetPassed);
			}
			finally
			{
				server?.Close();
				listener.Stop();
			}
		}

		[Fact]
		public void HostCallToLoadALabWhileLockedLoadsNothing()
		{
			PlayerLoop.Reset();
			Text text = new GameObject("TextStatus").AddComponent<Text>();
			SceneMainCameraMain main = new GameObject("Main Camera").AddComponent<SceneMainCameraMain>();
			PlayerLoop.Step();
			Lab3D.currentSceneName = "before";

			// "skip index,bytes...,key": the bytes decode to "physics".
			main.winFormLoadScene("0,17,81,64,74,80,2,74,abc");
			for (int i = 0; i < 5; i++) PlayerLoop.Step();

			Assert.Equal("SCENE MAIN CAMERA MAIN", text.text);
			Assert.Equal("before", Lab3D.currentSceneName);
		}
	}
}
