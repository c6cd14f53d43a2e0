// Stand-in for the game's web servers (not the real servers): ad settings, cross-promotion and scores, reached as an HTTP proxy.
// Usage: GameServer PORT [TABLE_FILE]   (the table file defaults to table.txt beside this source file)
// Paths answered, whatever host the request names (404 to anything else):
//   GET  /ads/getAdv.php?e_id=N                       the table's "e_id N = V" value, a bare integer
//   GET  /ads/<name>.php, <name> holding promo or reco   one promotion record from the table's promotion line
//   GET  /ads/<name>.png (any name, e.g. x_p.png)       a blank 64x64 PNG placeholder
//   POST /games-score-fb/score_post.php                 form fields email, score, imei, platform; kept in memory
//   GET  /games-score-fb/<name>_get_lb.php?start_limit=A&end_limit=B   leaderboard rows, or No_Records
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;

static class Program
{
	static string tablePath;
	static readonly List<(string email, long score, string imei, string platform)> scores = new();
	static readonly byte[] png = BlankPng(64, 64);

	// HttpListener matches prefixes by the host a request names, so proxy-style requests
	// ("GET http://adconfig.example/...") would all be 404: a small HTTP/1.1 reader on TcpListener instead.
	record Request(string HttpMethod, Uri Url, string ContentType, byte[] Body);

	static int Main(string[] args)
	{
		if (args.Length < 1 || !int.TryParse(args[0], out int port)) { Console.Error.WriteLine("usage: GameServer PORT [TABLE_FILE]"); return 2; }
		tablePath = args.Length > 1 ? Path.GetFullPath(args[1]) : FindTable();
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("GameServer (stand-in) on 127.0.0.1:" + port + ", table " + tablePath);
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			Task.Run(() => Serve(client));
		}
	}

	// One request a connection, answered with "Connection: close".
	static void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream net = client.GetStream())
		{
			try
			{
				string[] first = ReadLine(net).Split(' ');
				var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				for (string h = ReadLine(net); h != ""; h = ReadLine(net))
					if (h.IndexOf(':') > 0) headers[h.Substring(0, h.IndexOf(':')).Trim()] = h.Substring(h.IndexOf(':') + 1).Trim();
				if (headers.TryGetValue("Expect", out string expect) && expect.ToLowerInvariant() == "100-continue")
					net.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
				var body = new byte[headers.TryGetValue("Content-Length", out string cl) ? int.Parse(cl) : 0];
				for (int got = 0, n; got < body.Length; got += n)
					if ((n = net.Read(body, got, body.Length - got)) == 0) throw new IOException("body cut short");
				string target = first[1];
				var url = target.StartsWith("http://") || target.StartsWith("https://") ? new Uri(target)
					: new Uri("http://" + (headers.TryGetValue("Host", out string host) ? host : "localhost") + target);
				var req = new Request(first[0], url, headers.TryGetValue("Content-Type", out string ct) ? ct : null, body);
				int status;
				string type = "text/plain";
				byte[] answer;
				try { status = Handle(req, ref type, out answer); }
				catch (Exception e) { status = 500; answer = Encoding.UTF8.GetBytes("error: " + e.Message); }
				Console.WriteLine(req.HttpMethod + " " + req.Url + " -> " + status);
				string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Failed") + "\r\n"
					+ "Content-Type: " + type + "\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n";
				net.Write(Encoding.ASCII.GetBytes(head));
				net.Write(answer);
			}
			catch (Exception e) { Console.WriteLine("bad request: " + e.Message); }
		}
	}

	static string ReadLine(Stream s)
	{
		var sb = new StringBuilder();
		for (int b = s.ReadByte(); b != '\n'; b = s.ReadByte())
		{
			if (b < 0) throw new IOException("connection closed");
			if (b != '\r') sb.Append((char)b);
		}
		return sb.ToString();
	}

	// The table file beside the project source: walk up from the executable (bin/Debug/net10.0/).
	static string FindTable()
	{
		for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
			if (File.Exists(Path.Combine(dir.FullName, "table.txt")))
				return Path.Combine(dir.FullName, "table.txt");
		return Path.Combine(AppContext.BaseDirectory, "table.txt");
	}

	// Read at each request, so edits apply at once. Lines: "e_id N = V" and "promotion = NAME ~ LINK"; '#' starts a comment.
	static Dictionary<string, string> ReadTable()
	{
		var table = new Dictionary<string, string>();
		foreach (string raw in File.ReadAllLines(tablePath))
		{
			string line = raw.Trim();
			int eq = line.IndexOf('=');
			if (line.StartsWith("#") || eq < 0) continue;
			string key = string.Join(" ", line.Substring(0, eq).Split(' ', StringSplitOptions.RemoveEmptyEntries));
			table[key] = line.Substring(eq + 1).Trim();
		}
		return table;
	}

	static int Handle(Request req, ref string type, out byte[] body)
	{
		string path = req.Url.AbsolutePath.ToLowerInvariant();
		string name = Path.GetFileName(path);
		var query = HttpUtility.ParseQueryString(req.Url.Query);
		body = Encoding.UTF8.GetBytes("Not Found");
		if (path == "/ads/getadv.php")
		{
			if (!ReadTable().TryGetValue("e_id " + query["e_id"], out string value)) return 404;
			body = Encoding.UTF8.GetBytes(value);
			return 200;
		}
		if (path.StartsWith("/ads/") && name.EndsWith(".php") && (name.Contains("promo") || name.Contains("reco")))
		{
			if (!ReadTable().TryGetValue("promotion", out string promo)) return 404;
			string host = req.Url.IsDefaultPort ? req.Url.Host : req.Url.Host + ":" + req.Url.Port;
			body = Encoding.UTF8.GetBytes(Record(promo, "http://" + host + "/ads/promo_icon.png"));
			return 200;
		}
		if (path.StartsWith("/ads/") && name.EndsWith(".png"))
		{
			type = "image/png";
			body = png;
			return 200;
		}
		if (path == "/games-score-fb/score_post.php")
		{
			if (req.HttpMethod != "POST") { body = Encoding.UTF8.GetBytes("POST only"); return 405; }
			var form = ReadForm(req);
			if (string.IsNullOrEmpty(form["email"]) || !long.TryParse(form["score"], out long score)) { body = Encoding.UTF8.GetBytes("missing email or score"); return 400; }
			lock (scores) scores.Add((form["email"], score, form["imei"] ?? "", form["platform"] ?? ""));
			body = Encoding.UTF8.GetBytes("OK");
			return 200;
		}
		if (path.StartsWith("/games-score-fb/") && name.EndsWith("_get_lb.php"))
		{
			int start = int.TryParse(query["start_limit"], out int s) ? Math.Max(0, s) : 0;
			int end = int.TryParse(query["end_limit"], out int e) ? e : start + 10;
			List<string> rows;
			lock (scores)
				rows = scores.OrderByDescending(r => r.score).Select((r, i) => (r, i)).Skip(start).Take(Math.Max(0, end - start))
					.Select(x => (x.i + 1) + "~" + Clean(x.r.email) + "~" + x.r.score + "~" + Clean(x.r.imei) + "~" + Clean(x.r.platform)).ToList();
			body = Encoding.UTF8.GetBytes(rows.Count == 0 ? "No_Records" : string.Join("~", rows));
			return 200;
		}
		return 404;
	}

	static string Clean(string s) => s.Replace("~", "-").Trim();

	// Record: ad id ~ game name ~ icon URL ~ 0 ~ link ~ filler. RecommendationEngine reads field 2 with
	// Substring(start, positionOfNextTilde), so the text after field 2 must be at least as long as fields 0 and 1
	// together plus one; the last field ('0's) is lengthened when the name is longer than the link.
	static string Record(string promo, string iconUrl)
	{
		string[] parts = promo.Split('~');
		string gameName = Clean(parts[0]), link = parts.Length > 1 ? Clean(parts[1]) : "";
		string head = "1~" + gameName + "~" + iconUrl + "~0~" + link + "~";
		int i1 = head.IndexOf('~', 2), i2 = head.IndexOf('~', i1 + 1);
		int filler = Math.Max(1, i1 + 1 + i2 - head.Length);
		return head + new string('0', filler);
	}

	static System.Collections.Specialized.NameValueCollection ReadForm(Request req)
	{
		string text = Encoding.UTF8.GetString(req.Body);
		string ct = req.ContentType ?? "";
		if (!ct.StartsWith("multipart/form-data")) return HttpUtility.ParseQueryString(text);
		var form = new System.Collections.Specialized.NameValueCollection();
		string boundary = "--" + ct.Substring(ct.IndexOf("boundary=") + 9).Trim('"');
		foreach (string part in text.Split(boundary))
		{
			int n = part.IndexOf("name="), blank = part.IndexOf("\r\n\r\n");
			if (n < 0 || blank < 0) continue;
			string key = part.Substring(n + 5, part.IndexOfAny(new[] { ';', '\r' }, n + 5) - n - 5).Trim('"', ' ');
			form[key] = part.Substring(blank + 4).TrimEnd('\r', '\n');
		}
		return form;
	}

	// A blank (white) RGB PNG built in code: signature, IHDR, IDAT (zlib), IEND, each chunk with its CRC.
	static byte[] BlankPng(int w, int h)
	{
		var raw = new byte[h * (1 + w * 3)];
		for (int y = 0; y < h; y++)
			Array.Fill(raw, (byte)255, y * (1 + w * 3) + 1, w * 3); // filter byte 0, then white pixels
		var z = new MemoryStream();
		using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
		var ms = new MemoryStream();
		ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		Chunk(ms, "IHDR", BE(w).Concat(BE(h)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
		Chunk(ms, "IDAT", z.ToArray());
		Chunk(ms, "IEND", new byte[0]);
		return ms.ToArray();
	}

	static byte[] BE(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

	static void Chunk(Stream s, string kind, byte[] data)
	{
		byte[] typed = Encoding.ASCII.GetBytes(kind).Concat(data).ToArray();
		uint crc = 0xFFFFFFFF;
		foreach (byte b in typed)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
		}
		s.Write(BE(data.Length));
		s.Write(typed);
		s.Write(BE((int)~crc));
	}
}
