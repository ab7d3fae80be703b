// Starts the licence stand-in: dotnet run --project stubs/LicenceServer -- PORT
using System;
using System.Threading;

namespace StandIn
{
	static class Program
	{
		static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.WriteLine("usage: dotnet run --project stubs/LicenceServer -- PORT");
				return 1;
			}
			LicenceServer server = new LicenceServer(port);
			server.Start();
			Console.WriteLine("licence stand-in on 127.0.0.1:" + server.Port + ", refusing every request (Ctrl+C ends it)");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
