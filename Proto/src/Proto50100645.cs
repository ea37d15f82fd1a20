/*
 * Carries a single int64 value, car_id, through slot 0 of m_field_list. Serialize copies it into
 * the slot before serialize_stream, and Deserialize resets it to 0, decodes, then reads the slot
 * back.
 */
using System;

namespace Proto
{
	public class Proto50100645 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_car_id = m_field_list[0];
			field_car_id.field_type = 2ul;
			field_car_id.int64_value = 0L;
			car_id = 0L;
		}

		public Proto50100645()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50100645", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int64_value = car_id;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			car_id = field.int64_value;
		}

		public long car_id;
	}
}
