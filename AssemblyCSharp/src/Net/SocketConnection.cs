using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Proto;
using UnityEngine;

namespace GarvobexHelp.Net
{
	/// <summary>
	/// TCP connection to the game server. A request goes out as [int32 length][int32 cmd][body]; a
	/// frame comes in as [int32 length][int32 cmd][int32 error][body], big-endian, the length
	/// counting what follows it. Frames are read on a background thread and queued until the main
	/// thread takes them.
	/// </summary>
	public class SocketConnection : IConnection
	{
		private readonly TcpClient client;
		private readonly ConcurrentQueue<ByteCode> received = new ConcurrentQueue<ByteCode>();

		public SocketConnection(string host, int port)
		{
			try
			{
				// Requests go out as they are sent, not held back until the one before is acknowledged.
				client = new TcpClient(host, port) { NoDelay = true };
				new Thread(readFrames) { IsBackground = true }.Start();
			}
			catch (SocketException e)
			{
				Debug.Log("cannot reach the game server at " + host + ":" + port + ": " + e.Message);
			}
		}

		/// <summary>The id is the BaseCmd's own, or the number in the message's class name.</summary>
		public void sendMsg<T>(T msg)
		{
			BaseCmd cmd = msg as BaseCmd;
			ProtoWriterStream stream = new ProtoWriterStream();
			(msg as ProtoMessage).Serialize(stream);
			byte[] body = stream.ToArray();
			byte[] frame = new byte[8 + body.Length];
			BinaryPrimitives.WriteInt32BigEndian(frame, 4 + body.Length);
			BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), cmd != null ? cmd.cmdId : int.Parse(msg.GetType().Name.Substring(5)));
			body.CopyTo(frame, 8);
			if (client != null && client.Connected)
				client.GetStream().Write(frame, 0, frame.Length);
		}

		public bool tryReceive(out ByteCode code)
		{
			return received.TryDequeue(out code);
		}

		public void close()
		{
			if (client != null)
				client.Close();
		}

		private void readFrames()
		{
			try
			{
				BinaryReader reader = new BinaryReader(client.GetStream());
				while (true)
				{
					byte[] frame = reader.ReadBytes(BinaryPrimitives.ReadInt32BigEndian(reader.ReadBytes(4)));
					received.Enqueue(new ByteCode(BinaryPrimitives.ReadInt32BigEndian(frame), BinaryPrimitives.ReadInt32BigEndian(frame.AsSpan(4)), frame[8..]));
				}
			}
			catch (Exception)
			{
				// The connection is closed.
			}
		}
	}
}
