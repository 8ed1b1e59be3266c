// Stand-in for the game's web server (HTTP) and multiplayer relay (TCP), used to run and test the game here.
using System;
using System.Threading;

namespace BasketServer {
	public static class Program {
		public static void Main(string[] args) {
			int httpPort = 8080;
			int relayPort = 8081;
			for (int i = 0; i + 1 < args.Length; i++) {
				if (args[i] == "--http")
					httpPort = int.Parse(args[++i]);
				else if (args[i] == "--relay")
					relayPort = int.Parse(args[++i]);
			}
			GameServer server = new GameServer(httpPort, relayPort);
			server.Start();
			Console.WriteLine("Server: HTTP on port " + httpPort + " (any host, proxy form), relay on 127.0.0.1:" + relayPort);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
