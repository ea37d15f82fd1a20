// Stand-in for the game server, which is not rebuilt. It speaks the client's frames on 127.0.0.1,
// decodes each request with the project's own Proto classes and prints it, and answers from a
// replies table: for each request, by its decoded line ("10400322 page=2") or else by its id, the
// messages to send back in order, each an object with
// "id", an optional "error" and the message's field values, encoded with the same Proto classes.
// A request missing from the table gets its 5... reply with error 0 and an empty body.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using Proto;

public class GameServer
{
	private readonly JsonElement replies;
	private readonly TcpListener listener;
	private readonly List<NetworkStream> clients = new List<NetworkStream>();

	/// <summary>Each request received and answered, decoded, e.g. "10100645 type=1".</summary>
	public readonly List<string> Received = new List<string>();

	public GameServer(string repliesJson, int port = 0)
	{
		replies = JsonDocument.Parse(repliesJson).RootElement;
		listener = new TcpListener(IPAddress.Loopback, port);
	}

	public int Port
	{
		get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
	}

	public static void Main(string[] args)
	{
		GameServer server = new GameServer(File.ReadAllText(args[0]), args.Length > 1 ? int.Parse(args[1]) : 7101);
		server.Start();
		Console.WriteLine("game server stand-in on port " + server.Port);
		Thread.Sleep(Timeout.Infinite);
	}

	public void Start()
	{
		listener.Start();
		new Thread(() =>
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					// Each message goes out as it is written, so the client has all of a reply at once.
					client.NoDelay = true;
					new Thread(() => Serve(client.GetStream())) { IsBackground = true }.Start();
				}
			}
			catch (SocketException)
			{
				// Stopped.
			}
		}) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		listener.Stop();
		lock (clients)
			clients.ForEach(c => c.Close());
	}

	/// <summary>Sends one message, given as in the replies table, to every client.</summary>
	public void Push(string messageJson)
	{
		byte[] frame = Encode(JsonDocument.Parse(messageJson).RootElement);
		lock (clients)
			clients.ForEach(c => c.Write(frame, 0, frame.Length));
	}

	private void Serve(NetworkStream stream)
	{
		lock (clients)
			clients.Add(stream);
		try
		{
			BinaryReader reader = new BinaryReader(stream);
			while (true)
			{
				byte[] frame = reader.ReadBytes(BinaryPrimitives.ReadInt32BigEndian(reader.ReadBytes(4)));
				int cmd = BinaryPrimitives.ReadInt32BigEndian(frame);
				string line = Decode(cmd, frame[4..]);
				Console.WriteLine(line);
				JsonElement answers;
				IEnumerable<JsonElement> messages = replies.TryGetProperty(line, out answers) || replies.TryGetProperty(cmd.ToString(), out answers)
					? answers.EnumerateArray()
					: new[] { JsonDocument.Parse("{\"id\": 5" + cmd.ToString().Substring(1) + "}").RootElement };
				lock (clients)
					foreach (JsonElement message in messages)
					{
						byte[] reply = Encode(message);
						stream.Write(reply, 0, reply.Length);
					}
				lock (Received)
					Received.Add(line);
			}
		}
		catch (Exception)
		{
			// The client left.
		}
	}

	private static string Decode(int cmd, byte[] body)
	{
		Type type = typeof(ProtoMessage).Assembly.GetType("Proto.Proto" + cmd);
		if (type == null)
			return cmd.ToString();
		ProtoMessage message = (ProtoMessage)Activator.CreateInstance(type);
		message.Deserialize(new ProtoReaderStream(body));
		return cmd + " " + Describe(message);
	}

	private static string Describe(object value)
	{
		if (value is ProtoMessage)
			return string.Join(" ", value.GetType().GetFields().Select(f => f.Name + "=" + Describe(f.GetValue(value))));
		if (value is IList)
			return "[" + string.Join(", ", ((IList)value).Cast<object>().Select(v => v is ProtoMessage ? "{" + Describe(v) + "}" : Describe(v))) + "]";
		return Convert.ToString(value);
	}

	private static byte[] Encode(JsonElement message)
	{
		int id = message.GetProperty("id").GetInt32();
		JsonElement error;
		Type type = typeof(ProtoMessage).Assembly.GetType("Proto.Proto" + id);
		ProtoWriterStream stream = new ProtoWriterStream();
		if (type != null)
			((ProtoMessage)Value(message, type)).Serialize(stream);
		byte[] body = stream.ToArray();
		byte[] frame = new byte[12 + body.Length];
		BinaryPrimitives.WriteInt32BigEndian(frame, 8 + body.Length);
		BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), id);
		BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(8), message.TryGetProperty("error", out error) ? error.GetInt32() : 0);
		body.CopyTo(frame, 12);
		return frame;
	}

	/// <summary>A JSON value as the field type wants it: a number, a string, a message or a list.</summary>
	private static object Value(JsonElement json, Type type)
	{
		if (type == typeof(int))
			return json.GetInt32();
		if (type == typeof(long))
			return json.GetInt64();
		if (type == typeof(string))
			return json.GetString();
		object value = Activator.CreateInstance(type);
		if (value is IList)
		{
			foreach (JsonElement item in json.EnumerateArray())
				((IList)value).Add(Value(item, type.GetGenericArguments()[0]));
			return value;
		}
		foreach (JsonProperty p in json.EnumerateObject())
		{
			FieldInfo field = type.GetField(p.Name);
			if (field != null)
				field.SetValue(value, Value(p.Value, field.FieldType));
		}
		return value;
	}
}
