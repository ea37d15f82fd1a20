/// <summary>
/// A connection to the game server: messages go out with sendMsg, received frames come back one at
/// a time through tryReceive.
/// </summary>
public interface IConnection
{
	void sendMsg<T>(T msg);

	bool tryReceive(out ByteCode code);
}
