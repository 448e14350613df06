// Stand-in for the game's server: logs what each channel (HTTP form, team socket, room socket) receives and answers with the replies a JSON file lists, encoded with the game's usercmd classes.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GameServer
{
	// JSON: { "cookie": "...", "http"|"team"|"room": { "<cmd name>": { "request": "<usercmd class of the sent body>",
	//   "replies": [ { "cmd": "<cmd name, default: the request's>", "type": "<usercmd class, none: empty body>", "fields": { ... } } ] } } }.
	// A socket request gets every reply listed; the n-th HTTP request of a cmd gets the n-th reply (the last one repeats),
	// unless a reply's "when": { "<form field>": "<value>" } matches the request.
	// A socket reply with "channel": "team"|"room" is pushed on that socket instead.
	// "{team}" and "{room}" in field values become this server's 127.0.0.1:port of that socket.
	readonly JObject replies;
	readonly Dictionary<string, int> httpCounts = new Dictionary<string, int>();
	readonly List<TcpClient> clients = new List<TcpClient>();
	readonly Dictionary<string, Stream> last = new Dictionary<string, Stream>();
	HttpListener http;
	TcpListener team, room;

	public readonly List<string> Log = new List<string>();
	public TextWriter Echo;
	public int HttpPort, TeamPort, RoomPort;

	public GameServer(string repliesJsonOrPath)
	{
		replies = JObject.Parse(File.Exists(repliesJsonOrPath) ? File.ReadAllText(repliesJsonOrPath) : repliesJsonOrPath);
	}

	public void Start(int port = 0)
	{
		team = Listen();
		room = Listen();
		TeamPort = ((IPEndPoint)team.LocalEndpoint).Port;
		RoomPort = ((IPEndPoint)room.LocalEndpoint).Port;
		if (port == 0)
		{
			TcpListener free = Listen();
			port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
		}
		HttpPort = port;
		http = new HttpListener();
		http.Prefixes.Add("http://127.0.0.1:" + port + "/");
		http.Start();
		Run(ServeHttp);
		Run(() => Accept(team, "team", typeof(usercmd.TeamCmd)));
		Run(() => Accept(room, "room", typeof(usercmd.MsgTypeCmd)));
	}

	public void Stop()
	{
		http.Close();
		team.Stop();
		room.Stop();
		lock (clients)
			clients.ForEach(c => c.Close());
	}

	static TcpListener Listen()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		return l;
	}

	static void Run(Action a) => new Thread(() => { try { a(); } catch (Exception) { } }) { IsBackground = true }.Start();

	void Record(string line)
	{
		lock (Log)
		{
			Log.Add(line);
			Echo?.WriteLine(line);
		}
	}

	void ServeHttp()
	{
		while (true)
		{
			var ctx = http.GetContext();
			string form = new StreamReader(ctx.Request.InputStream).ReadToEnd();
			var fields = new JObject();
			foreach (string pair in form.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = pair.Split('=', 2);
				fields[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
			}
			string cookie = ctx.Request.Headers["Cookie"];
			var res = ctx.Response;
			res.KeepAlive = false;
			if (fields["c"] == null)
			{
				string path = ctx.Request.Url.AbsolutePath;
				Record("http " + path + " " + fields.ToString(Formatting.None));
				res.StatusCode = replies["http"]?[path] != null ? 200 : 404;
				res.Close();
				continue;
			}
			int cmd = int.Parse((string)fields["c"]);
			string name = Enum.GetName(typeof(usercmd.MsgType), cmd) ?? cmd.ToString();
			Record("http " + name + " " + fields.ToString(Formatting.None) + (cookie == null ? "" : " cookie=" + cookie));
			var list = Replies("http", name);
			var match = list.FirstOrDefault(r => r["when"] is JObject w && w.Properties().All(f => (string)fields[f.Name] == (string)f.Value));
			list = list.Where(r => r["when"] == null).ToList();
			int n;
			lock (httpCounts)
			{
				httpCounts.TryGetValue(name, out n);
				httpCounts[name] = n + 1;
			}
			byte[] body = match != null ? Encode(match, typeof(usercmd.MsgType), cmd) : list.Count == 0 ? Package(cmd, new byte[0]) : Encode(list[Math.Min(n, list.Count - 1)], typeof(usercmd.MsgType), cmd);
			res.AddHeader("Set-Cookie", (string)replies["cookie"] ?? "sid=1");
			res.ContentLength64 = body.Length;
			res.OutputStream.Write(body, 0, body.Length);
			res.Close();
		}
	}

	void Accept(TcpListener listener, string channel, Type cmds)
	{
		while (true)
		{
			var client = listener.AcceptTcpClient();
			lock (clients)
				clients.Add(client);
			Run(() => Serve(client, channel, cmds));
		}
	}

	void Serve(TcpClient client, string channel, Type cmds)
	{
		var stream = client.GetStream();
		lock (last)
			last[channel] = stream;
		var head = new byte[4];
		while (true)
		{
			stream.ReadExactly(head);
			var frame = new byte[BinaryPrimitives.ReadInt32BigEndian(head)];
			stream.ReadExactly(frame);
			int cmd = BinaryPrimitives.ReadInt32BigEndian(frame);
			string name = Enum.GetName(cmds, cmd) ?? cmd.ToString();
			string request = (string)replies[channel]?[name]?["request"];
			var body = new MemoryStream(frame, 4, frame.Length - 4);
			Record(channel + " " + name + " " + (request != null ? JsonConvert.SerializeObject(ProtoBuf.Serializer.NonGeneric.Deserialize(MessageType(request), body))
				: body.Length == 0 ? "{}" : Convert.ToHexString(frame, 4, frame.Length - 4)));
			foreach (var reply in Replies(channel, name))
			{
				// a reply with "channel" goes out as a push on the newest client of that socket
				string to = (string)reply["channel"] ?? channel;
				byte[] package = Encode(reply, to == "team" ? typeof(usercmd.TeamCmd) : to == "room" ? typeof(usercmd.MsgTypeCmd) : cmds, cmd);
				var packet = new byte[4 + package.Length];
				BinaryPrimitives.WriteInt32BigEndian(packet, package.Length);
				package.CopyTo(packet, 4);
				Stream target;
				lock (last)
					target = last[to];
				lock (target)
					target.Write(packet, 0, packet.Length);
			}
		}
	}

	List<JObject> Replies(string channel, string name) => (replies[channel]?[name]?["replies"] as JArray)?.Cast<JObject>().ToList() ?? new List<JObject>();

	// One reply as the client's package: the cmd id, then the protobuf body.
	byte[] Encode(JObject reply, Type cmds, int cmd)
	{
		if (reply["cmd"] != null)
			cmd = reply["cmd"].Type == JTokenType.Integer ? (int)reply["cmd"] : (int)Enum.Parse(cmds, (string)reply["cmd"]);
		var body = new MemoryStream();
		if (reply["type"] != null)
		{
			object msg = Activator.CreateInstance(MessageType((string)reply["type"]));
			string fields = (reply["fields"] ?? new JObject()).ToString()
				.Replace("{team}", "127.0.0.1:" + TeamPort).Replace("{room}", "127.0.0.1:" + RoomPort);
			JsonConvert.PopulateObject(fields, msg);
			ProtoBuf.Serializer.NonGeneric.Serialize(body, msg);
		}
		return Package(cmd, body.ToArray());
	}

	static byte[] Package(int cmd, byte[] body)
	{
		var package = new byte[4 + body.Length];
		BinaryPrimitives.WriteInt32BigEndian(package, cmd);
		body.CopyTo(package, 4);
		return package;
	}

	static Type MessageType(string name) =>
		typeof(usercmd.MsgType).Assembly.GetType("usercmd." + name) ?? typeof(usercmd.MsgType).Assembly.GetTypes().First(t => t.Name == name);
}
