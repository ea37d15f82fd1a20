/*
 * Carries promot_turns (Int32, slot 0), bet_team_id (long, slot 1) and copper (Int32, slot 2):
 * Serialize copies all three into their slots before serialize_stream, and Deserialize resets,
 * reads, and copies them back in slot order.
 */
using System;

namespace Proto
{
	public class Proto10101517 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_promot_turns = m_field_list[0];
			field_promot_turns.field_type = 1ul;
			field_promot_turns.int32_value = 0;
			promot_turns = 0;

			ProtoField field_bet_team_id = m_field_list[1];
			// Only slot 1 uses the int64 value and its own type code; slots 0 and 2 share the
			// int32 form.
			field_bet_team_id.field_type = 2ul;
			field_bet_team_id.int64_value = 0L;
			bet_team_id = 0L;

			ProtoField field_copper = m_field_list[2];
			field_copper.field_type = 1ul;
			field_copper.int32_value = 0;
			copper = 0;
		}

		public Proto10101517()
		{
			m_field_size = 3;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10101517", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// For example, promot_turns 2, bet_team_id 9000000000 and copper 500 land in slots 0,
			// 1 and 2; the second value exceeds Int32, so it needs int64_value.
			m_field_list[0].int32_value = promot_turns;
			m_field_list[1].int64_value = bet_team_id;
			m_field_list[2].int32_value = copper;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			promot_turns = field.int32_value;

			field = m_field_list[1];
			bet_team_id = field.int64_value;

			field = m_field_list[2];
			copper = field.int32_value;
		}

		public Int32 promot_turns;
		public long bet_team_id;
		public Int32 copper;
	}
}
