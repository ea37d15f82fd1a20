using System.Collections.Generic;
using GarvobexHelp.Net;

/// <summary>
/// The client's connections by name; the game talks to its server through "default".
/// </summary>
public class ConnectionManager
{
	private static readonly Dictionary<string, IConnection> connections = new Dictionary<string, IConnection>();

	public static IConnection getConnection(string name)
	{
		IConnection connection;
		connections.TryGetValue(name, out connection);
		return connection;
	}

	/// <summary>Opens a connection under the name, closing the one it replaces.</summary>
	public static void connect(string name, string host, int port)
	{
		SocketConnection old = getConnection(name) as SocketConnection;
		if (old != null)
			old.close();
		connections[name] = new SocketConnection(host, port);
	}
}
