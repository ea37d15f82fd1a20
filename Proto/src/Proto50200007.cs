/*
 * Sends or receives a single Int32, left_recruit_time, through slot 0 of m_field_list, with reset
 * zeroing both copies.
 */
using System;

namespace Proto
{
	public class Proto50200007 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_left_recruit_time = m_field_list[0];
			field_left_recruit_time.field_type = 1ul;
			field_left_recruit_time.int32_value = 0;
			left_recruit_time = 0;
		}

		public Proto50200007()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50200007", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = left_recruit_time;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// reset runs first, so a slot that unserialize_stream leaves alone yields 0 rather
			// than the previous value.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			left_recruit_time = field.int32_value;
		}

		public Int32 left_recruit_time;
	}
}
