/*
 * Carries apply_id (long, slot 0) and reply (Int32, slot 1): Serialize copies both into their
 * slots before serialize_stream, and Deserialize resets, reads, and copies them back in slot
 * order.
 */
using System;

namespace Proto
{
	public class Proto10101506 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_apply_id = m_field_list[0];
			field_apply_id.field_type = 2ul;
			field_apply_id.int64_value = 0L;
			apply_id = 0L;

			// Slot 1 takes a different type code from slot 0 and keeps its value in int32_value,
			// not int64_value.
			ProtoField field_reply = m_field_list[1];
			field_reply.field_type = 1ul;
			field_reply.int32_value = 0;
			reply = 0;
		}

		public Proto10101506()
		{
			m_field_size = 2;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10101506", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int64_value = apply_id;
			m_field_list[1].int32_value = reply;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Clears both values so a pooled instance starts from zero.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			apply_id = field.int64_value;

			field = m_field_list[1];
			reply = field.int32_value;
		}

		public long apply_id;
		public Int32 reply;
	}
}
