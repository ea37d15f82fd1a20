/*
 * Carries two Int32 values, data_type in slot 0 and show_no_full in slot 1; each goes into its
 * slot's int32_value on Serialize and comes back out on Deserialize.
 */
using System;

namespace Proto
{
	public class Proto10101503 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_data_type = m_field_list[0];
			field_data_type.field_type = 1ul;
			field_data_type.int32_value = 0;
			data_type = 0;

			ProtoField field_show_no_full = m_field_list[1];
			field_show_no_full.field_type = 1ul;
			field_show_no_full.int32_value = 0;
			show_no_full = 0;
		}

		public Proto10101503()
		{
			m_field_size = 2;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10101503", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// The indices must match those in reset and Deserialize; swapping them would put each
			// value in the other's slot.
			m_field_list[0].int32_value = data_type;
			m_field_list[1].int32_value = show_no_full;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Runs first so both values start at 0 on a reused instance.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			data_type = field.int32_value;

			field = m_field_list[1];
			show_no_full = field.int32_value;
		}

		public Int32 data_type;
		public Int32 show_no_full;
	}
}
