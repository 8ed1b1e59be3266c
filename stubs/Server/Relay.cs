// Stand-in for the game's multiplayer relay (TCP), used to run and test the game here.
// Line protocol, UTF-8, one message a line: HELLO, INVITE, ACCEPT, SCORE, LEAVE in; FRIEND and the same out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace BasketServer {
	class Relay {
		class Client {
			public TcpClient Tcp;
			public StreamWriter Writer;
			public readonly object WriteLock = new object();
			public string Id;
			public string Nick = "";
			public Client Partner;
		}

		readonly int _port;
		readonly object _lock = new object();
		readonly List<Client> _clients = new List<Client>();
		readonly Dictionary<string, Client> _byId = new Dictionary<string, Client>(StringComparer.OrdinalIgnoreCase);
		TcpListener _listener;

		public Relay(int port) {
			_port = port;
		}

		public void Start() {
			_listener = new TcpListener(IPAddress.Loopback, _port);
			_listener.Start();
			TcpListener listener = _listener;
			Task.Run(() => _acceptLoop(listener));
		}

		public void Stop() {
			_listener.Stop();
			lock (_lock) {
				foreach (Client c in _clients)
					c.Tcp.Close();
			}
		}

		async Task _acceptLoop(TcpListener listener) {
			while (true) {
				TcpClient tcp;
				try {
					tcp = await listener.AcceptTcpClientAsync();
				} catch (Exception) {
					return;
				}
				// Known at once, in the order of connecting: a client that connected first hears of those after it.
				Client client = new Client { Tcp = tcp, Writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) };
				lock (_lock) {
					_clients.Add(client);
				}
				_ = Task.Run(() => _serve(client));
			}
		}

		void _serve(Client client) {
			try {
				NetworkStream stream = client.Tcp.GetStream();
				StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
				string line;
				while ((line = reader.ReadLine()) != null)
					_handle(client, line);
			} catch (Exception) {
				// The connection broke.
			}
			_closed(client);
		}

		void _handle(Client client, string line) {
			string[] parts = line.Split(' ', 3);
			List<KeyValuePair<Client, string>> outgoing = new List<KeyValuePair<Client, string>>();
			lock (_lock) {
				switch (parts[0]) {
					case "HELLO":
						if (parts.Length < 2)
							break;
						client.Id = parts[1];
						client.Nick = parts.Length > 2 ? parts[2] : "";
						_byId[client.Id] = client;
						foreach (Client c in _clients) {
							if (c != client)
								outgoing.Add(_message(c, "FRIEND " + client.Id + " 1 " + client.Nick));
						}
						break;
					case "INVITE": {
						Client guest;
						if (parts.Length > 1 && _byId.TryGetValue(parts[1], out guest))
							outgoing.Add(_message(guest, "INVITE " + client.Id + " " + client.Nick));
						break;
					}
					case "ACCEPT": {
						Client host;
						if (parts.Length > 1 && _byId.TryGetValue(parts[1], out host)) {
							host.Partner = client;
							client.Partner = host;
							outgoing.Add(_message(host, "ACCEPT " + client.Id + " " + client.Nick));
						}
						break;
					}
					case "SCORE":
						if (client.Partner != null && parts.Length > 1)
							outgoing.Add(_message(client.Partner, "SCORE " + parts[1]));
						break;
					case "LEAVE":
						_unpair(client, outgoing);
						break;
				}
			}
			_send(outgoing);
		}

		void _closed(Client client) {
			List<KeyValuePair<Client, string>> outgoing = new List<KeyValuePair<Client, string>>();
			lock (_lock) {
				_clients.Remove(client);
				if (client.Id != null) {
					Client known;
					if (_byId.TryGetValue(client.Id, out known) && known == client)
						_byId.Remove(client.Id);
					foreach (Client c in _clients)
						outgoing.Add(_message(c, "FRIEND " + client.Id + " 0 " + client.Nick));
				}
				_unpair(client, outgoing);
			}
			client.Tcp.Close();
			_send(outgoing);
		}

		// Called under _lock.
		static void _unpair(Client client, List<KeyValuePair<Client, string>> outgoing) {
			Client partner = client.Partner;
			if (partner == null)
				return;
			client.Partner = null;
			if (partner.Partner == client)
				partner.Partner = null;
			outgoing.Add(_message(partner, "LEAVE"));
		}

		static KeyValuePair<Client, string> _message(Client to, string line) {
			return new KeyValuePair<Client, string>(to, line);
		}

		static void _send(List<KeyValuePair<Client, string>> outgoing) {
			foreach (KeyValuePair<Client, string> m in outgoing) {
				try {
					lock (m.Key.WriteLock) {
						m.Key.Writer.Write(m.Value + "\n");
						m.Key.Writer.Flush();
					}
				} catch (Exception) {
					// That client is going away; its own task cleans up.
				}
			}
		}
	}
}
