// Stand-in for the licence server of the serial activation (_SN_TCPClient_S) and the network unlock (TcpClient_S): it refuses every request.
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace StandIn
{
	public class LicenceServer
	{
		// TcpClient_S.strPW: the network unlock reads each packet through it.
		const string NetworkPassword = "UNLOCK_PASSWORD_PLACEHOLDER";
		// The IV with which _SN_TCPClient_S decrypts a reply's body (its key is the reply's GUID).
		const string ReplyIV = "0123456789abcdef";
		// The refusal of the serial activation: the client shows TIP_E and closes.
		const string SerialRefusal = "STATE_E";
		// The network unlock sends nothing: a client that sends no request in this time gets its refusal.
		const int RequestWaitMicroseconds = 1000000;

		readonly TcpListener listener;

		public LicenceServer(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

		public void Start()
		{
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		public void Stop() => listener.Stop();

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
				// Both clients read one greeting when they connect.
				client.Send(Encoding.UTF8.GetBytes("licence stand-in"));
				byte[] request = new byte[4096];
				int len = 0;
				while (len < 9 && client.Poll(RequestWaitMicroseconds, SelectMode.SelectRead))
				{
					int n = client.Receive(request, len, request.Length - len, SocketFlags.None);
					if (n == 0) return;
					len += n;
				}
				if (len == 0)
				{
					Console.WriteLine("network unlock: refused");
					client.Send(Locked("REFUSED", Encoding.UTF8.GetBytes(NetworkPassword)));
				}
				else if (len >= 9 && request[0] == 0)
				{
					// The serial request: 0, the client's 8-digit password, then its locked message.
					byte[] password = new byte[8];
					Buffer.BlockCopy(request, 1, password, 0, 8);
					Console.WriteLine("serial activation: refused (" + SerialRefusal + ")");
					client.Send(Locked(SerialReply(SerialRefusal), password));
				}
				// The connection stays open until the client closes it.
				while (client.Receive(request) > 0) { }
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			finally
			{
				client.Close();
			}
		}

		// "CC@", three characters, the GUID at 6, one character, the body at 39, four characters ending in "?".
		static string SerialReply(string state)
		{
			string guid = Guid.NewGuid().ToString("N");
			using (Aes aes = Aes.Create())
			{
				aes.Key = Encoding.UTF8.GetBytes(guid);
				aes.IV = Encoding.UTF8.GetBytes(ReplyIV);
				byte[] plain = Encoding.UTF8.GetBytes(state);
				string body = Convert.ToBase64String(aes.EncryptCbc(plain, aes.IV, PaddingMode.PKCS7));
				return "CC@000" + guid + "|" + body + "000?";
			}
		}

		// The clients' lock: each byte XOR the password (cycling), then every 3 bytes rotated left.
		static byte[] Locked(string text, byte[] password)
		{
			byte[] data = Encoding.UTF8.GetBytes(text);
			for (int i = 0; i < data.Length; i++)
				data[i] ^= password[i % password.Length];
			for (int i = 0; i < data.Length - 2; i += 3)
			{
				byte b = data[i];
				data[i] = data[i + 1];
				data[i + 1] = data[i + 2];
				data[i + 2] = b;
			}
			return data;
		}
	}
}
