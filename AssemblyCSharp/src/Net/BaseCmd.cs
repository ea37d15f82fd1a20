using Proto;

/// <summary>
/// A request with no fields: only its id goes to the server.
/// </summary>
public class BaseCmd : ProtoMessage
{
	public readonly int cmdId;

	public BaseCmd(int cmdId)
	{
		this.cmdId = cmdId;
		init_fields();
	}

	public override void Serialize(ProtoWriterStream stream)
	{
	}

	public override void Deserialize(ProtoReaderStream stream)
	{
	}
}
