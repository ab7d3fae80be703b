// Starts the home-server stand-in: dotnet run --project stubs/HomeServer -- PORT, then type its messages.
using System;

namespace StandIn
{
	static class Program
	{
		static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.WriteLine("usage: dotnet run --project stubs/HomeServer -- PORT");
				return 1;
			}
			HomeServer server = new HomeServer(port);
			server.Start();
			Console.WriteLine("home-server stand-in on 127.0.0.1:" + server.Port + "; type: showmessage TEXT | version YYYY-MM-DD TEXT | close [TEXT]");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (server.Send(line))
					Console.WriteLine("sent to " + server.ClientCount + " client(s)");
				else
					Console.WriteLine("not sent: showmessage TEXT | version YYYY-MM-DD TEXT | close [TEXT]");
			}
			server.Stop();
			return 0;
		}
	}
}
