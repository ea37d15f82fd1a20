/*
 * Carries one string, role_name, in field slot 0: Serialize copies the reference into string_value
 * before writing, and Deserialize copies it back after reading.
 */
using System;

namespace Proto
{
	public class Proto10101511 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_role_name = m_field_list[0];
			field_role_name.field_type = 3ul;
			field_role_name.string_value = "";
			role_name = "";
		}

		public Proto10101511()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10101511", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// The reference goes in as is, so if a caller set role_name to null, the slot holds
			// null.
			m_field_list[0].string_value = role_name;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			role_name = field.string_value;
		}

		public string role_name;
	}
}
