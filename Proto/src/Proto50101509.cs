/*
 * Has no fields: m_field_size is 0, reset is empty, and Serialize and Deserialize just call the
 * base stream methods, so the message carries no values.
 */
using System;

namespace Proto
{
	public class Proto50101509 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
		}

		public Proto50101509()
		{
			m_field_size = 0;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50101509", this);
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
