// Stand-in for the game's HTTP server: login by device number and exchange codes, kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.Json;
using System.Threading;

public static class GameServer
{
	static Dictionary<string, Dictionary<string, object>> players;
	static Dictionary<string, string> codes;
	static int lastId;

	public static void Main (string[] args)
	{
		Start(Path.Combine(AppContext.BaseDirectory, "codes.txt"));
		Console.WriteLine("GameServer listening on http://*:8080/");
		Thread.Sleep(Timeout.Infinite);
	}

	// Lines of the codes file: CODE GOOD_ID.
	public static HttpListener Start (string codesFile)
	{
		players = new Dictionary<string, Dictionary<string, object>>();
		codes = new Dictionary<string, string>();
		foreach (string line in File.ReadAllLines(codesFile))
		{
			string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 2) codes[p[0]] = p[1];
		}
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://*:8080/");
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); } catch (Exception) { return; } // stopped
				try { Serve(c); } catch (Exception) { c.Response.Abort(); }
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	// Routed by func alone: through a proxy the request line names the game's host.
	static void Serve (HttpListenerContext c)
	{
		Dictionary<string, string> q = JsonSerializer.Deserialize<Dictionary<string, string>>(c.Request.InputStream);
		int rc = 1;
		string msg = "unknown func";
		object data = new Dictionary<string, object>();
		string func = c.Request.QueryString["func"];
		if (func == "loginByDevNo")
		{
			string devn = q.GetValueOrDefault("devn");
			msg = "devn is empty";
			if (!string.IsNullOrEmpty(devn))
			{
				bool known = players.TryGetValue(devn, out Dictionary<string, object> p);
				if (!known)
					players[devn] = p = new Dictionary<string, object> { ["id"] = ++lastId, ["name"] = q.GetValueOrDefault("name"), ["himg"] = q.GetValueOrDefault("himg") };
				p["sesn"] = Guid.NewGuid().ToString("N");
				rc = 0;
				msg = "ok";
				data = new Dictionary<string, object>(p) { ["data"] = known };
			}
		}
		else if (func == "exchangeGood_NS")
		{
			msg = "unknown or used code";
			if (codes.Remove(q.GetValueOrDefault("code") ?? "", out string good))
			{
				rc = 0;
				msg = "ok";
				data = new Dictionary<string, object> { ["good_id"] = good };
			}
		}
		byte[] reply = JsonSerializer.SerializeToUtf8Bytes(new Dictionary<string, object> { ["rc"] = rc, ["msg"] = msg, ["data"] = data });
		c.Response.ContentType = "application/json";
		c.Response.OutputStream.Write(reply);
		c.Response.Close();
	}
}
