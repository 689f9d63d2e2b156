// Stand-in for the game's coupon server (the page src/sceneMenu.MenuAndShopClicks.cs loadCoupon asks
// with WWW): a small HTTP server on 127.0.0.1 answering GET ...?id=CODE with `status,type,coin,ruby` from a coupon file.
// status: 0 unknown code, 2 code already used, 1 good code (which is then marked used in the file).
// The coupon file is plain text, one coupon a line, `code,type,coin,ruby` with `,used` appended once
// redeemed; empty lines and lines starting with # are skipped. The type is the game's coupon type: the
// game keeps one PlayerPrefs key per type and refuses a second coupon of a type it has redeemed.
// The game's URL names host `GameHost`; point it here with GAME_HOST_MAP=coupon.example=127.0.0.1:PORT.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public sealed class CouponServer : IDisposable
{
	/// <summary>The host the game's coupon URL names (never called: GAME_HOST_MAP maps it here).</summary>
	public const string GameHost = "coupon.example";

	readonly TcpListener listener;
	readonly string file;

	/// <summary>The port it listens on (a free one, chosen at start).</summary>
	public int Port { get; }

	CouponServer(string couponFile)
	{
		file = couponFile;
		listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Port = ((IPEndPoint)listener.LocalEndpoint).Port;
		new Thread(Serve) { IsBackground = true, Name = "CouponServer" }.Start();
	}

	/// <summary>Starts answering from the coupon file on a free port of 127.0.0.1.</summary>
	public static CouponServer Start(string couponFile) => new CouponServer(couponFile);

	/// <summary>GAME_HOST_MAP's entry sending the game's coupon host here.</summary>
	public string HostMapEntry => GameHost + "=127.0.0.1:" + Port;

	public void Dispose() => listener.Stop();

	// One request at a time, so the file is read and written by this thread only.
	void Serve()
	{
		while (true)
		{
			TcpClient client;
			try { client = listener.AcceptTcpClient(); }
			catch (Exception) { return; }   // stopped
			try
			{
				using (client)
				using (NetworkStream stream = client.GetStream())
				{
					var reader = new StreamReader(stream, Encoding.ASCII);
					string requestLine = reader.ReadLine() ?? "";
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }   // headers
					string[] parts = requestLine.Split(' ');
					string body = parts.Length > 1 ? Answer(Code(parts[1])) : "0,,0,0";
					byte[] bytes = Encoding.UTF8.GetBytes(body);
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
						+ bytes.Length + "\r\nConnection: close\r\n\r\n");
					stream.Write(head, 0, head.Length);
					stream.Write(bytes, 0, bytes.Length);
				}
			}
			catch (IOException) { }
		}
	}

	static string Code(string target)
	{
		int q = target.IndexOf('?');
		if (q < 0) return "";
		foreach (string pair in target.Substring(q + 1).Split('&'))
			if (pair.StartsWith("id="))
				return Uri.UnescapeDataString(pair.Substring(3).Replace('+', ' ')).Trim();
		return "";
	}

	string Answer(string code)
	{
		string[] lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
		for (int i = 0; i < lines.Length; i++)
		{
			string line = lines[i].Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			string[] f = line.Split(',').Select(x => x.Trim()).ToArray();
			if (f.Length < 4 || code.Length == 0 || f[0] != code) continue;
			string reply = f[1] + "," + f[2] + "," + f[3];
			if (f.Length > 4 && f[4] == "used")
				return "2," + reply;
			lines[i] = line + ",used";
			File.WriteAllLines(file, lines);
			return "1," + reply;
		}
		return "0,,0,0";
	}
}
