/*
 * Message carrying four numbers in field slots 0 to 3: two Int32 values, spoor_lv and spoor_id,
 * and two long values, spoor_progress and progress_upper. Serialize copies each public field into
 * its slot and writes the slots. Deserialize resets them, reads, and copies the values back in the
 * same slot order. Dispose returns the instance to ProtoFactory's pool.
 */
using System;

namespace Proto
{
	public class Proto81403201 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			// Each slot gets its type code and a zero value, and the matching public field is
			// zeroed, so a pooled instance starts from zero.
			ProtoField field_spoor_lv = m_field_list[0];
			field_spoor_lv.field_type = 1ul;
			field_spoor_lv.int32_value = 0;
			spoor_lv = 0;

			ProtoField field_spoor_progress = m_field_list[1];
			field_spoor_progress.field_type = 2ul;
			field_spoor_progress.int64_value = 0L;
			spoor_progress = 0L;

			ProtoField field_progress_upper = m_field_list[2];
			field_progress_upper.field_type = 2ul;
			field_progress_upper.int64_value = 0L;
			progress_upper = 0L;

			ProtoField field_spoor_id = m_field_list[3];
			field_spoor_id.field_type = 1ul;
			field_spoor_id.int32_value = 0;
			spoor_id = 0;
		}

		public Proto81403201()
		{
			// There is one slot per public field, and the indices 0 to 3 used below rely on this
			// count.
			m_field_size = 4;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto81403201", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// Slot index and value member must agree with reset and Deserialize. For example,
			// spoor_progress always goes through int64_value of slot 1.
			m_field_list[0].int32_value = spoor_lv;
			m_field_list[1].int64_value = spoor_progress;
			m_field_list[2].int64_value = progress_upper;
			m_field_list[3].int32_value = spoor_id;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			spoor_lv = field.int32_value;

			field = m_field_list[1];
			spoor_progress = field.int64_value;

			field = m_field_list[2];
			progress_upper = field.int64_value;

			field = m_field_list[3];
			spoor_id = field.int32_value;
		}

		public Int32 spoor_lv;
		public long spoor_progress;
		public long progress_upper;
		public Int32 spoor_id;
	}
}
