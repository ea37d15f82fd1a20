/*
 * Carries four Int32 values, knock_max_loss, knock_loss_times, left_knock_team and left_tick, in
 * slots 0 to 3 of m_field_list. reset zeroes both copies, Serialize copies the public fields into
 * the slots before serialize_stream, and Deserialize copies them back afterwards.
 */
using System;

namespace Proto
{
	public class Proto80101506 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_knock_max_loss = m_field_list[0];
			field_knock_max_loss.field_type = 1ul;
			field_knock_max_loss.int32_value = 0;
			knock_max_loss = 0;

			ProtoField field_knock_loss_times = m_field_list[1];
			field_knock_loss_times.field_type = 1ul;
			field_knock_loss_times.int32_value = 0;
			knock_loss_times = 0;

			ProtoField field_left_knock_team = m_field_list[2];
			field_left_knock_team.field_type = 1ul;
			field_left_knock_team.int32_value = 0;
			left_knock_team = 0;

			ProtoField field_left_tick = m_field_list[3];
			field_left_tick.field_type = 1ul;
			field_left_tick.int32_value = 0;
			left_tick = 0;
		}

		public Proto80101506()
		{
			// There are four slots, matching the indices 0 to 3 that reset, Serialize and
			// Deserialize use.
			m_field_size = 4;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto80101506", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = knock_max_loss;
			m_field_list[1].int32_value = knock_loss_times;
			m_field_list[2].int32_value = left_knock_team;
			m_field_list[3].int32_value = left_tick;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Zeroing first means a slot that unserialize_stream leaves alone yields 0, not a
			// value from the prior use of this pooled object.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			knock_max_loss = field.int32_value;

			field = m_field_list[1];
			knock_loss_times = field.int32_value;

			field = m_field_list[2];
			left_knock_team = field.int32_value;

			field = m_field_list[3];
			left_tick = field.int32_value;
		}

		public Int32 knock_max_loss;
		public Int32 knock_loss_times;
		public Int32 left_knock_team;
		public Int32 left_tick;
	}
}
