namespace Proto
{
	/// <summary>
	/// A message that ProtoFactory can pool: reset brings it back to the state of a new instance.
	/// </summary>
	public interface IObjectInPool
	{
		void reset();
	}
}
