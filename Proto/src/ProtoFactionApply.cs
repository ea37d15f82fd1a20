/*
 * Carries a 64-bit id, a name and four integers through six positional slots. Serialize copies the
 * fields in and writes slots 0 to 5 in order, and Deserialize resets, reads the slots in that
 * order and copies them back.
 */
using System;

namespace Proto
{
	public class ProtoFactionApply : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_id = m_field_list[0];
			// Slot 0 is an int64 slot, so the reader takes 8 bytes for it, then 4 for vip, before
			// the length-prefixed name.
			field_id.field_type = 2ul;
			field_id.int64_value = 0L;
			id = 0L;

			ProtoField field_vip = m_field_list[1];
			field_vip.field_type = 1ul;
			field_vip.int32_value = 0;
			vip = 0;

			ProtoField field_name = m_field_list[2];
			field_name.field_type = 3ul;
			field_name.string_value = "";
			name = "";

			ProtoField field_lv = m_field_list[3];
			field_lv.field_type = 1ul;
			field_lv.int32_value = 0;
			lv = 0;

			ProtoField field_fighting = m_field_list[4];
			field_fighting.field_type = 1ul;
			field_fighting.int32_value = 0;
			fighting = 0;

			ProtoField field_online = m_field_list[5];
			field_online.field_type = 1ul;
			field_online.int32_value = 0;
			online = 0;
		}

		public ProtoFactionApply()
		{
			m_field_size = 6;
			init_fields();
			reset();
		}

		/// <summary>
		/// Dispose resets this instance and pushes it into the pool keyed by the string here; a
		/// later create_instance with that key may return it, so keep no reference after disposing.
		/// </summary>
		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoFactionApply", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int64_value = id;
			m_field_list[1].int32_value = vip;
			m_field_list[2].string_value = name;
			m_field_list[3].int32_value = lv;
			m_field_list[4].int32_value = fighting;
			m_field_list[5].int32_value = online;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			id = field.int64_value;

			field = m_field_list[1];
			vip = field.int32_value;

			field = m_field_list[2];
			name = field.string_value;

			field = m_field_list[3];
			lv = field.int32_value;

			field = m_field_list[4];
			fighting = field.int32_value;

			field = m_field_list[5];
			online = field.int32_value;
		}

		public long id;
		public Int32 vip;
		public string name;
		public Int32 lv;
		public Int32 fighting;
		public Int32 online;
	}
}
