/*
 * Carries team_id (long, slot 0) and reply_type (Int32, slot 1): Serialize copies both into their
 * slots before serialize_stream, and Deserialize resets, reads, and copies them back in slot
 * order.
 */
using System;

namespace Proto
{
	public class Proto10101512 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_team_id = m_field_list[0];
			field_team_id.field_type = 2ul;
			field_team_id.int64_value = 0L;
			team_id = 0L;

			ProtoField field_reply_type = m_field_list[1];
			// This slot takes a different type code from slot 0 and holds its value in
			// int32_value.
			field_reply_type.field_type = 1ul;
			field_reply_type.int32_value = 0;
			reply_type = 0;
		}

		public Proto10101512()
		{
			m_field_size = 2;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10101512", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int64_value = team_id;
			m_field_list[1].int32_value = reply_type;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Both values return to 0 before reading, so a reused instance starts clean.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			team_id = field.int64_value;

			field = m_field_list[1];
			reply_type = field.int32_value;
		}

		public long team_id;
		public Int32 reply_type;
	}
}
