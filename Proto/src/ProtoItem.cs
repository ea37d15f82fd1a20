/*
 * A message with no slots: Serialize writes nothing, Deserialize reads nothing and reset has
 * nothing to clear, while Dispose still returns the instance to the ProtoItem pool.
 */
using System;

namespace Proto
{
	public class ProtoItem : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
		}

		public ProtoItem()
		{
			m_field_size = 0;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoItem", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
		}
	}
}
