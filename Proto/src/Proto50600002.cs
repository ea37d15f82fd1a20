/*
 * Carries a long mail_id, an Int32 left_minute and a string mail_content in slots 0 to 2 of
 * m_field_list. Serialize copies them in, and Deserialize reads them back.
 */
using System;

namespace Proto
{
	public class Proto50600002 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_mail_id = m_field_list[0];
			field_mail_id.field_type = 2ul;
			// The 64-bit value uses int64_value, not int32_value, and Serialize and Deserialize
			// must use that same member for slot 0.
			field_mail_id.int64_value = 0L;
			mail_id = 0L;

			ProtoField field_left_minute = m_field_list[1];
			field_left_minute.field_type = 1ul;
			field_left_minute.int32_value = 0;
			left_minute = 0;

			ProtoField field_mail_content = m_field_list[2];
			field_mail_content.field_type = 3ul;
			field_mail_content.string_value = "";
			mail_content = "";
		}

		public Proto50600002()
		{
			m_field_size = 3;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50600002", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int64_value = mail_id;
			m_field_list[1].int32_value = left_minute;
			m_field_list[2].string_value = mail_content;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Resetting first leaves untouched slots at 0, 0 and an empty string instead of at
			// values from the previous use.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			mail_id = field.int64_value;

			field = m_field_list[1];
			left_minute = field.int32_value;

			field = m_field_list[2];
			mail_content = field.string_value;
		}

		public long mail_id;
		public Int32 left_minute;
		public string mail_content;
	}
}
