/*
 * Message with no fields of its own: m_field_size is 0 and reset does nothing, so Serialize and
 * Deserialize only run the base stream calls, and Dispose recycles it through ProtoFactory.
 */
using System;

namespace Proto
{
	public class MailAttach : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
		}

		public MailAttach()
		{
			m_field_size = 0;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("MailAttach", this);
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
