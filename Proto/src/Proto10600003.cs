/*
 * Carries one long, mail_id, in field slot 0, copied into the slot on Serialize and back out on
 * Deserialize; Dispose recycles the instance.
 */
using System;

namespace Proto
{
	public class Proto10600003 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_mail_id = m_field_list[0];
			field_mail_id.field_type = 2ul;
			field_mail_id.int64_value = 0L;
			mail_id = 0L;
		}

		public Proto10600003()
		{
			// Set before init_fields; reset then indexes m_field_list[0], so the order of these
			// three calls matters.
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10600003", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int64_value = mail_id;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			mail_id = field.int64_value;
		}

		public long mail_id;
	}
}
