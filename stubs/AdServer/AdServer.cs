// Stand-in for the game's ad and config servers: a loopback HTTP server answering from stubs/AdServer/data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Torronor;
using UnityEngine;

public static class AdServer
{
	static readonly byte[] Png = Convert.FromBase64String(
		"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGNoaGgAAAMEAYFL09IQAAAAAElFTkSuQmCC");
	static readonly string DataDir = Path.Combine(AppContext.BaseDirectory, "stubs/AdServer/data");
	static readonly object Lock = new object();
	static string baseUrl;
	static Dictionary<string, string> files;

	// Starts the server once; returns its base URL, ending in "/".
	public static string Start()
	{
		lock (Lock)
		{
			if (baseUrl != null) return baseUrl;
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			baseUrl = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
			files = new Dictionary<string, string>
			{
				{ Key(RouterAds.GET_ACTIVE_GAME), "active.json" },
				{ Key(RouterAds.GET_ALL_ADS), "games.json" },
				{ Key(RouterAds.GET_MOREGAMES), "games.json" },
				{ Key(RouterAds.GET_GAME_INFO), "gameinfo.json" },
				{ Key("CrossAdsConfigAndroid_td.txt"), "crossads.json" },
				{ Key(RouterAds.AD_GAME_LOGS), null }
			};
			new Thread(() => { while (true) Serve(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
			return baseUrl;
		}
	}

	// The path a route arrives as: escaped as WWW escapes it, read back as a URL, then percent-decoded.
	static string Key(string route)
	{
		var escaped = new StringBuilder();
		foreach (byte b in Encoding.UTF8.GetBytes(route))
			escaped.Append(b < 0x21 || b > 0x7e ? "%" + b.ToString("X2") : ((char)b).ToString());
		return Uri.UnescapeDataString(new Uri(baseUrl + escaped).PathAndQuery).TrimStart('/');
	}

	static void Serve(TcpClient client)
	{
		using (client)
		{
			try
			{
				var stream = client.GetStream();
				var reader = new StreamReader(stream, Encoding.ASCII);
				string target = reader.ReadLine().Split(' ')[1];
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				string path = Uri.UnescapeDataString(target).TrimStart('/');
				string status = "200 OK", type = "application/json";
				byte[] body = null;
				foreach (var route in files)
				{
					if (path != route.Key && !path.StartsWith(route.Key + "?")) continue;
					if (route.Value == null)
					{
						Engine.Print("ad log: " + path.Substring(route.Key.Length).TrimStart('?'));
						body = Encoding.UTF8.GetBytes("{\"status\":true}");
					}
					else body = Encoding.UTF8.GetBytes(File.ReadAllText(Path.Combine(DataDir, route.Value)).Replace("{host}", baseUrl));
				}
				if (body == null && path.StartsWith("images/")) { body = Png; type = "image/png"; }
				if (body == null) { body = new byte[0]; status = "404 Not Found"; }
				var head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: "
					+ body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, body.Length);
			}
			catch (Exception) { }
		}
	}
}
