/*
 * Carries two 64-bit values, two strings and three integers through seven positional slots.
 * Serialize copies the fields in and writes slots 0 to 6 in order, Deserialize resets them, reads
 * the slots in the same order and copies the values back, and Dispose resets and pools the
 * instance.
 */
using System;

namespace Proto
{
	public class ProtoMailInfo : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_mail_id = m_field_list[0];
			field_mail_id.field_type = 2ul;
			field_mail_id.int64_value = 0L;
			mail_id = 0L;

			// mail_time uses code 2 like mail_id, so both are read as 8 big-endian bytes.
			ProtoField field_mail_time = m_field_list[1];
			field_mail_time.field_type = 2ul;
			field_mail_time.int64_value = 0L;
			mail_time = 0L;

			ProtoField field_role_name = m_field_list[2];
			field_role_name.field_type = 3ul;
			field_role_name.string_value = "";
			role_name = "";

			ProtoField field_mail_title = m_field_list[3];
			field_mail_title.field_type = 3ul;
			field_mail_title.string_value = "";
			mail_title = "";

			// has_read and has_attach are full 32-bit integers in the stream, 4 bytes each, not
			// single bytes.
			ProtoField field_has_read = m_field_list[4];
			field_has_read.field_type = 1ul;
			field_has_read.int32_value = 0;
			has_read = 0;

			ProtoField field_has_attach = m_field_list[5];
			field_has_attach.field_type = 1ul;
			field_has_attach.int32_value = 0;
			has_attach = 0;

			ProtoField field_left_minute = m_field_list[6];
			field_left_minute.field_type = 1ul;
			field_left_minute.int32_value = 0;
			left_minute = 0;
		}

		public ProtoMailInfo()
		{
			m_field_size = 7;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoMailInfo", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// With both strings empty, the reader consumes 8 + 8 + 2 + 2 + 4 + 4 + 4 = 32 bytes.
			m_field_list[0].int64_value = mail_id;
			m_field_list[1].int64_value = mail_time;
			m_field_list[2].string_value = role_name;
			m_field_list[3].string_value = mail_title;
			m_field_list[4].int32_value = has_read;
			m_field_list[5].int32_value = has_attach;
			m_field_list[6].int32_value = left_minute;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Resetting first restores the type codes; a body that stops early leaves the later
			// fields at 0 or empty.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			mail_id = field.int64_value;

			field = m_field_list[1];
			mail_time = field.int64_value;

			field = m_field_list[2];
			role_name = field.string_value;

			field = m_field_list[3];
			mail_title = field.string_value;

			field = m_field_list[4];
			has_read = field.int32_value;

			field = m_field_list[5];
			has_attach = field.int32_value;

			field = m_field_list[6];
			left_minute = field.int32_value;
		}

		public long mail_id;
		public long mail_time;
		public string role_name;
		public string mail_title;
		public Int32 has_read;
		public Int32 has_attach;
		public Int32 left_minute;
	}
}
