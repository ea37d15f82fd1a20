/*
 * Carries a type code, a 64-bit id, a name and an x, y pair through five positional slots.
 * Serialize fills and writes them in slot order, and Deserialize resets, reads them back in that
 * order and copies them out.
 */
using System;

namespace Proto
{
	public class ProtoFECarItem : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_type = m_field_list[0];
			field_type.field_type = 1ul;
			field_type.int32_value = 0;
			type = 0;

			ProtoField field_id = m_field_list[1];
			// Code 2 makes the reader take 8 big-endian bytes, so id is read as a full 64-bit
			// value.
			field_id.field_type = 2ul;
			field_id.int64_value = 0L;
			id = 0L;

			ProtoField field_name = m_field_list[2];
			field_name.field_type = 3ul;
			field_name.string_value = "";
			name = "";

			ProtoField field_x = m_field_list[3];
			field_x.field_type = 1ul;
			field_x.int32_value = 0;
			x = 0;

			ProtoField field_y = m_field_list[4];
			field_y.field_type = 1ul;
			field_y.int32_value = 0;
			y = 0;
		}

		public ProtoFECarItem()
		{
			m_field_size = 5;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoFECarItem", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// Slot order is the wire order; with an empty name the reader consumes 4 + 8 + 2 + 4 +
			// 4 = 22 bytes.
			m_field_list[0].int32_value = type;
			m_field_list[1].int64_value = id;
			m_field_list[2].string_value = name;
			m_field_list[3].int32_value = x;
			m_field_list[4].int32_value = y;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			type = field.int32_value;

			field = m_field_list[1];
			id = field.int64_value;

			field = m_field_list[2];
			name = field.string_value;

			field = m_field_list[3];
			x = field.int32_value;

			field = m_field_list[4];
			y = field.int32_value;
		}

		public Int32 type;
		public long id;
		public string name;
		public Int32 x;
		public Int32 y;
	}
}
