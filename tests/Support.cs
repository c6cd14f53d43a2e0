// Test helpers: the host run as a child process with its own PlayerPrefs file, and the stand-in server on a free port.
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class Server : IDisposable
{
	readonly Process process;
	public readonly string Proxy, Table;

	public Server(string table = null)
	{
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		Table = Path.GetTempFileName();
		File.WriteAllText(Table, table ?? "e_id 8 = 1\ne_id 9 = 8\ne_id 10 = 3\ne_id 11 = 10\ne_id 12 = 6\ne_id 13 = 9\n"
			+ "promotion = Sample Game ~ http://store.example/sample-game\n");
		process = Start("GameServer.dll", port + " " + Table, null, null);
		process.StandardOutput.ReadLine();
		Proxy = "http://127.0.0.1:" + port;
	}

	internal static Process Start(string dll, string args, string prefs, string proxy)
	{
		var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, dll) + " " + args)
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
		};
		info.Environment["http_proxy"] = proxy ?? "";
		info.Environment["HTTP_PROXY"] = "";
		if (prefs != null) info.Environment["PLAYERPREFS_PATH"] = prefs;
		return Process.Start(info);
	}

	public void Dispose()
	{
		process.Kill();
		process.WaitForExit();
	}
}

/// <summary>One start of the game: typed commands in, what it printed and stored out.</summary>
public sealed class Game
{
	public readonly string Prefs = Path.GetTempFileName();
	public string Output = "";

	/// <param name="prefs">PlayerPrefs to start from, "Key=Value" a line (values with a letter are strings).</param>
	public Game(string prefs = "")
	{
		File.WriteAllLines(Prefs, prefs.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
			.Select(l => l.Split('=')).Select(kv => (kv[1].Any(char.IsLetter) ? "s\t" : "i\t") + kv[0] + "\t" + kv[1]));
	}

	/// <summary>Starts the host, types the commands (one a line), waits for it to end.</summary>
	public string Run(string commands, Server server = null)
	{
		using Process p = Server.Start("host.dll", "", Prefs, server?.Proxy);
		Task<string> err = p.StandardError.ReadToEndAsync();
		Task<string> output = p.StandardOutput.ReadToEndAsync();
		p.StandardInput.Write(commands.Replace(";", "\n") + "\nquit\n");
		p.StandardInput.Close();
		if (!p.WaitForExit(120000)) p.Kill();
		Output = output.Result + err.Result;
		return Output;
	}

	public string Pref(string key)
	{
		foreach (string line in File.ReadAllLines(Prefs))
			if (line.Split('\t')[1] == key) return line.Split('\t')[2];
		return null;
	}

	/// <summary>What the last `status` printed, and what each one printed, in order.</summary>
	public string LastStatus => Output.Substring(Output.LastIndexOf("> status"));
	public string[] Statuses => Output.Split("> status").Skip(1).Select(s => s.Substring(0, s.IndexOf("run:") + 1) + s.Substring(s.IndexOf("run:") + 1).Split('\n')[0]).ToArray();
}
