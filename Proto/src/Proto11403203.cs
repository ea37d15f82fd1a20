/*
 * Message with one Int32 value, illusion_id, kept in field slot 0. Serialize copies the field into
 * the slot before writing, and Deserialize resets the slot, reads, then copies the value back.
 * Dispose hands the instance back to ProtoFactory's pool.
 */
using System;

namespace Proto
{
	public class Proto11403203 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_illusion_id = m_field_list[0];
			field_illusion_id.field_type = 1ul;
			field_illusion_id.int32_value = 0;
			illusion_id = 0;
		}

		public Proto11403203()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto11403203", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = illusion_id;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			illusion_id = field.int32_value;
		}

		public Int32 illusion_id;
	}
}
