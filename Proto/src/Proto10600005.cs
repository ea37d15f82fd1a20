/*
 * Carries delete_type (Int32, slot 0) and mail_id (long, slot 1): Serialize copies both into their
 * slots before serialize_stream, and Deserialize resets, reads, and copies them back in slot
 * order.
 */
using System;

namespace Proto
{
	public class Proto10600005 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_delete_type = m_field_list[0];
			field_delete_type.field_type = 1ul;
			field_delete_type.int32_value = 0;
			delete_type = 0;

			ProtoField field_mail_id = m_field_list[1];
			// Slot 1 takes a different type code from slot 0 and holds its value in int64_value.
			field_mail_id.field_type = 2ul;
			field_mail_id.int64_value = 0L;
			mail_id = 0L;
		}

		public Proto10600005()
		{
			m_field_size = 2;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10600005", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = delete_type;
			m_field_list[1].int64_value = mail_id;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Both values return to 0 first, so a reused instance starts clean.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			delete_type = field.int32_value;

			field = m_field_list[1];
			mail_id = field.int64_value;
		}

		public Int32 delete_type;
		public long mail_id;
	}
}
