/*
 * Carries one int32 value, is_enroll, in slot 0 of m_field_list, typed with code 1 for
 * int32_value. Serialize copies it into the slot before serialize_stream, and Deserialize resets
 * it to 0, decodes and reads it back.
 */
using System;

namespace Proto
{
	public class Proto50101501 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_is_enroll = m_field_list[0];
			field_is_enroll.field_type = 1ul;
			field_is_enroll.int32_value = 0;
			is_enroll = 0;
		}

		public Proto50101501()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50101501", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = is_enroll;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			is_enroll = field.int32_value;
		}

		public Int32 is_enroll;
	}
}
