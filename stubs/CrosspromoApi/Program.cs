// Stand-in for the cross-promotion web API (the real service can't be had): a small HTTP server on 127.0.0.1 that
// answers GET <any path>?platform=droid|ios with the games of that platform from data/games.json, and serves the
// icon files of data/icons/ under /icons/<file>. Anything else is 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace CrosspromoApi
{
	public static class Program
	{
		// dotnet run --project stubs/CrosspromoApi -- [--port 5080] [--data DIR]
		public static int Main(string[] args)
		{
			int port = 5080;
			string data = ApiServer.DefaultDataDir;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--data") data = args[i + 1];
				else { Console.Error.WriteLine("usage: CrosspromoApi [--port N] [--data DIR]"); return 2; }
			}
			var server = new ApiServer(data);
			server.Start(port);
			Console.WriteLine("Cross-promotion API stand-in on " + server.Url + " (data: " + Path.GetFullPath(data) + "); Ctrl+C stops it.");
			var stop = new ManualResetEventSlim();
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
			stop.Wait();
			server.Stop();
			return 0;
		}
	}

	public sealed class ApiServer
	{
		public static string DefaultDataDir { get { return Path.Combine(AppContext.BaseDirectory, "data"); } }

		private readonly string _dataDir;
		private readonly List<string> _requests = new List<string>();
		private TcpListener _listener;

		public ApiServer(string dataDir) { _dataDir = dataDir; }

		public int Port { get; private set; }
		public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

		// The request lines served so far ("GET /path?query").
		public string[] Requests { get { lock (_requests) return _requests.ToArray(); } }

		// Port 0 takes a free one.
		public void Start(int port)
		{
			_listener = new TcpListener(IPAddress.Loopback, port);
			_listener.Start();
			Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
			new Thread(AcceptLoop) { IsBackground = true }.Start(_listener);
		}

		public void Stop()
		{
			if (_listener != null) _listener.Stop();
			_listener = null;
		}

		private void AcceptLoop(object listener)
		{
			try
			{
				while (true)
				{
					var client = ((TcpListener)listener).AcceptTcpClient();
					ThreadPool.QueueUserWorkItem(_ => Serve(client));
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		private void Serve(TcpClient client)
		{
			using (client)
			using (var stream = client.GetStream())
			{
				try
				{
					var head = ReadHead(stream);
					var line = head.Split(new[] { "\r\n" }, StringSplitOptions.None)[0].Split(' ');
					int status = 404;
					string type = "text/plain";
					byte[] body = Encoding.ASCII.GetBytes("Not Found");
					if (line.Length == 3 && line[0] == "GET")
					{
						lock (_requests) _requests.Add(line[0] + " " + line[1]);
						Console.WriteLine(line[0] + " " + line[1]);
						if (Answer(line[1], out type, out body)) status = 200;
						else { type = "text/plain"; body = Encoding.ASCII.GetBytes("Not Found"); }
					}
					var header = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type +
						"\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
					var bytes = Encoding.ASCII.GetBytes(header);
					stream.Write(bytes, 0, bytes.Length);
					stream.Write(body, 0, body.Length);
				}
				catch (IOException) { }
			}
		}

		private static string ReadHead(Stream stream)
		{
			var head = new StringBuilder();
			var buffer = new byte[1024];
			while (head.Length < 16384 && !head.ToString().Contains("\r\n\r\n"))
			{
				int n = stream.Read(buffer, 0, buffer.Length);
				if (n <= 0) break;
				head.Append(Encoding.ASCII.GetString(buffer, 0, n));
			}
			return head.ToString();
		}

		private bool Answer(string target, out string type, out byte[] body)
		{
			type = "application/json";
			body = null;
			int q = target.IndexOf('?');
			string path = q < 0 ? target : target.Substring(0, q);
			string query = q < 0 ? "" : target.Substring(q + 1);
			if (path.StartsWith("/icons/"))
			{
				var name = Uri.UnescapeDataString(path.Substring("/icons/".Length));
				var file = Path.Combine(_dataDir, "icons", name);
				if (name.Length == 0 || name != Path.GetFileName(name) || !File.Exists(file)) return false;
				type = name.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ? "image/png" : "image/jpeg";
				body = File.ReadAllBytes(file);
				return true;
			}
			var platform = query.Split('&').Where(p => p.StartsWith("platform=")).Select(p => p.Substring(9)).FirstOrDefault();
			if (platform != "droid" && platform != "ios") return false;
			body = Encoding.UTF8.GetBytes(GamesList(platform));
			return true;
		}

		// Read from the data file on every request, so a changed file is served at once.
		private string GamesList(string platform)
		{
			var data = JsonNode.Parse(File.ReadAllText(Path.Combine(_dataDir, "games.json")));
			var games = new JsonArray();
			foreach (var g in data["games"].AsArray().Where(g => (string)g["platform"] == platform))
				games.Add(new JsonObject
				{
					["id"] = (string)g["id"],
					["bundle_id"] = (string)g["bundle_id"],
					["name"] = (string)g["name"],
					["url"] = (string)g["url"],
					["icon_url"] = Url + "icons/" + Uri.EscapeDataString((string)g["icon"]),
				});
			var answer = new JsonObject { ["version"] = (int)data["version"], ["gamesCount"] = games.Count, ["games"] = games };
			return answer.ToJsonString();
		}
	}
}
