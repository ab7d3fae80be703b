// Stand-in for the home server of SellaViaHomeServer_S: greets the client, reads its handshake and sends it the messages typed on the console.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIn
{
	public class HomeServer
	{
		const char Separator = (char)19;

		readonly TcpListener listener;
		readonly List<Socket> clients = new List<Socket>();

		public HomeServer(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

		// The clients that have sent their handshake.
		public int ClientCount { get { lock (clients) return clients.Count; } }

		public void Start()
		{
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			listener.Stop();
			lock (clients) foreach (Socket client in clients) client.Close();
		}

		/// <summary>
		/// Sends a console line to every client: "showmessage TEXT", "version YYYY-MM-DD TEXT" (shown when
		/// newer than the client's version date) or "close [TEXT]" (the client quits 3 s later). False for any other line.
		/// </summary>
		public bool Send(string line)
		{
			string verb = line.Split(' ')[0];
			string text = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
			string message;
			if (verb == "showmessage" || verb == "close")
				message = verb + Separator + text + Separator;
			else if (verb == "version" && text.Length >= 10)
				// The client reads the date from the last 11 characters and the text between the separators.
				message = verb + Separator + text.Substring(10).Trim() + Separator + " " + text.Substring(0, 10);
			else
				return false;
			byte[] data = Encoding.UTF8.GetBytes(message);
			lock (clients) foreach (Socket client in clients) client.Send(data);
			return true;
		}

		void Accept()
		{
			try
			{
				while (true)
				{
					Socket client = listener.AcceptSocket();
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		void Serve(Socket client)
		{
			try
			{
				client.Send(Encoding.UTF8.GetBytes("spm" + Separator));
				byte[] buffer = new byte[4096];
				int len = client.Receive(buffer);
				if (len == 0) return;
				// The handshake: 0, then "userlab", client, key, encrypt and user, each name and value between separators.
				Console.WriteLine("client: " + Encoding.UTF8.GetString(buffer, 1, len - 1).Replace(Separator, '|'));
				lock (clients) clients.Add(client);
				while (client.Receive(buffer) > 0) { }
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			finally
			{
				lock (clients) clients.Remove(client);
				client.Close();
			}
		}
	}
}
