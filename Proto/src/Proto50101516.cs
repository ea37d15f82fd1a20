/*
 * Carries promot_turns and two team ids, one int32 and two int64 values, in slots 0 to 2 of
 * m_field_list. Serialize stages the fields in the slots before serialize_stream; Deserialize
 * resets all three to 0, decodes, then reads them back.
 */
using System;

namespace Proto
{
	public class Proto50101516 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_promot_turns = m_field_list[0];
			field_promot_turns.field_type = 1ul;
			field_promot_turns.int32_value = 0;
			promot_turns = 0;

			ProtoField field_left_team_id = m_field_list[1];
			field_left_team_id.field_type = 2ul;
			field_left_team_id.int64_value = 0L;
			left_team_id = 0L;

			ProtoField field_right_team_id = m_field_list[2];
			field_right_team_id.field_type = 2ul;
			field_right_team_id.int64_value = 0L;
			right_team_id = 0L;
		}

		public Proto50101516()
		{
			m_field_size = 3;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50101516", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = promot_turns;
			m_field_list[1].int64_value = left_team_id;
			m_field_list[2].int64_value = right_team_id;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Without this reset, a slot the stream leaves untouched would still hold the value
			// staged by an earlier Serialize or Deserialize.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			promot_turns = field.int32_value;

			field = m_field_list[1];
			left_team_id = field.int64_value;

			field = m_field_list[2];
			right_team_id = field.int64_value;
		}

		public Int32 promot_turns;
		public long left_team_id;
		public long right_team_id;
	}
}
