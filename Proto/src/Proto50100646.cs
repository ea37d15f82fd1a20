/*
 * Carries one int32 value, left_times, in slot 0 of m_field_list. Serialize copies it into the
 * slot and calls serialize_stream. Deserialize zeroes it through reset before decoding, so an
 * untouched slot reads back as 0.
 */
using System;

namespace Proto
{
	public class Proto50100646 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_left_times = m_field_list[0];
			field_left_times.field_type = 1ul;
			field_left_times.int32_value = 0;
			left_times = 0;
		}

		public Proto50100646()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50100646", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = left_times;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			left_times = field.int32_value;
		}

		public Int32 left_times;
	}
}
