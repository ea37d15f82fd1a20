/*
 * Moves four Int32 values, promot_turns, stop_turns, is_start and left_tick, through slots 0 to 3
 * of m_field_list. reset zeroes them, Serialize writes them into the slots, and Deserialize reads
 * them out.
 */
using System;

namespace Proto
{
	public class Proto80101507 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_promot_turns = m_field_list[0];
			field_promot_turns.field_type = 1ul;
			field_promot_turns.int32_value = 0;
			promot_turns = 0;

			ProtoField field_stop_turns = m_field_list[1];
			field_stop_turns.field_type = 1ul;
			field_stop_turns.int32_value = 0;
			stop_turns = 0;

			ProtoField field_is_start = m_field_list[2];
			field_is_start.field_type = 1ul;
			field_is_start.int32_value = 0;
			is_start = 0;

			ProtoField field_left_tick = m_field_list[3];
			field_left_tick.field_type = 1ul;
			field_left_tick.int32_value = 0;
			left_tick = 0;
		}

		public Proto80101507()
		{
			// The count of 4 must cover the indices 0 to 3 that reset reaches, and it is set
			// before init_fields runs.
			m_field_size = 4;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto80101507", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = promot_turns;
			m_field_list[1].int32_value = stop_turns;
			// is_start is an Int32 like the others and goes through int32_value at slot 2.
			m_field_list[2].int32_value = is_start;
			m_field_list[3].int32_value = left_tick;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// reset runs before unserialize_stream, so every slot starts at 0 for this read.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			promot_turns = field.int32_value;

			field = m_field_list[1];
			stop_turns = field.int32_value;

			field = m_field_list[2];
			is_start = field.int32_value;

			field = m_field_list[3];
			left_tick = field.int32_value;
		}

		public Int32 promot_turns;
		public Int32 stop_turns;
		public Int32 is_start;
		public Int32 left_tick;
	}
}
