using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Lab.Tests
{
	public class StandInTests
	{
		[Fact]
		public void AClientQuitWhileItsReceiveThreadIsBlockedIsLoggedAndTheProgramGoesOn()
		{
			PlayerLoop.Reset();
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			Socket server = null;
			try
			{
				GameObject go = new GameObject("TcpClient");
				TcpClient_S client = go.AddComponent<TcpClient_S>();
				client.strIP = "127.0.0.1";
				client.strPort = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
				PlayerLoop.Step();
				client.InitSocket();
				server = listener.AcceptSocket();
				server.Send(Encoding.UTF8.GetBytes("hello"));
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
				server?.Close();
				listener.Stop();
			}
			Assert.Contains("at TcpClient_S.SocketReceive()", log.ToString());
		}
	}
}
