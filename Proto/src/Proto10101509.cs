/*
 * Carries one Int32, data_type, in field slot 0: Serialize copies it in before writing,
 * Deserialize resets, reads and copies it back, and Dispose recycles the instance.
 */
using System;

namespace Proto
{
	public class Proto10101509 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_data_type = m_field_list[0];
			field_data_type.field_type = 1ul;
			field_data_type.int32_value = 0;
			data_type = 0;
		}

		public Proto10101509()
		{
			// Set before init_fields; reset then indexes m_field_list[0], so it has to come after
			// init_fields.
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10101509", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = data_type;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			data_type = field.int32_value;
		}

		public Int32 data_type;
	}
}
