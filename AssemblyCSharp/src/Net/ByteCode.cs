/// <summary>
/// One frame from the server: the message id, its error code (0 for success) and the encoded body.
/// </summary>
public class ByteCode
{
	public readonly int cmd;
	private readonly int errorCode;
	private readonly byte[] body;

	public ByteCode(int cmd, int errorCode, byte[] body)
	{
		this.cmd = cmd;
		this.errorCode = errorCode;
		this.body = body;
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public byte[] getBody()
	{
		return body;
	}
}
