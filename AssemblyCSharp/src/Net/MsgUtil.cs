using System;
using System.Collections.Generic;
using Proto;

/// <summary>
/// Hands each received frame to the listeners of its id, and decodes bodies into messages.
/// </summary>
public class MsgUtil
{
	public delegate void funcDelegate(object data);

	private static readonly Dictionary<string, funcDelegate> listeners = new Dictionary<string, funcDelegate>();

	public static void addEventListener(string id, funcDelegate func)
	{
		funcDelegate old;
		listeners[id] = listeners.TryGetValue(id, out old) ? old + func : func;
	}

	/// <summary>A new session starts without the listeners of an earlier one.</summary>
	public static void clear()
	{
		listeners.Clear();
	}

	public static void dispatch(ByteCode code)
	{
		funcDelegate func;
		if (listeners.TryGetValue(code.cmd.ToString(), out func))
			func(code);
	}

	/// <summary>The message of a reply that succeeded, or null where the server answered with an error.</summary>
	public static T reply<T>(object data) where T : class
	{
		ByteCode code = (ByteCode)data;
		return code.getErrorCode() == 0 ? unSerialize(code.getBody(), typeof(T)) as T : null;
	}

	/// <summary>Builds the message through ProtoFactory and reads the body into it.</summary>
	public static object unSerialize(byte[] body, Type type)
	{
		ProtoMessage message = ProtoFactory.Instance().create_instance(type.Name) as ProtoMessage;
		message.Deserialize(new ProtoReaderStream(body));
		return message;
	}
}
