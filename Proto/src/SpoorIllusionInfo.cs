/*
 * Keeps two int32 values, illusion_id and illusion_level, both in public fields and in the base
 * class's field list. Serialize copies the fields into the list before writing it; Deserialize
 * resets, reads into the list, then copies the values back out. Dispose hands the object to the
 * factory's recycle_instance under its class name.
 */
using System;

namespace Proto
{
	public class SpoorIllusionInfo : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_illusion_id = m_field_list[0];
			field_illusion_id.field_type = 1ul;
			field_illusion_id.int32_value = 0;
			illusion_id = 0;

			ProtoField field_illusion_level = m_field_list[1];
			field_illusion_level.field_type = 1ul;
			field_illusion_level.int32_value = 0;
			illusion_level = 0;
		}

		public SpoorIllusionInfo()
		{
			m_field_size = 2;
			// reset writes list slots 0 and 1, so the list must exist before it runs.
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("SpoorIllusionInfo", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = illusion_id;
			m_field_list[1].int32_value = illusion_level;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			illusion_id = field.int32_value;

			field = m_field_list[1];
			illusion_level = field.int32_value;
		}

		public Int32 illusion_id;
		public Int32 illusion_level;
	}
}
