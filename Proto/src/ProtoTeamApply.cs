/*
 * Carries a 64-bit apply id, a role name and two integers through four positional slots. Serialize
 * fills and writes them in slot order, and Deserialize resets, reads them back in the same order
 * and copies them out.
 */
using System;

namespace Proto
{
	public class ProtoTeamApply : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_apply_id = m_field_list[0];
			// With code 2 the reader takes 8 big-endian bytes here, then reads the name as a
			// 2-byte length followed by UTF-8 bytes.
			field_apply_id.field_type = 2ul;
			field_apply_id.int64_value = 0L;
			apply_id = 0L;

			ProtoField field_role_name = m_field_list[1];
			field_role_name.field_type = 3ul;
			field_role_name.string_value = "";
			role_name = "";

			ProtoField field_role_level = m_field_list[2];
			field_role_level.field_type = 1ul;
			field_role_level.int32_value = 0;
			role_level = 0;

			ProtoField field_role_force = m_field_list[3];
			field_role_force.field_type = 1ul;
			field_role_force.int32_value = 0;
			role_force = 0;
		}

		public ProtoTeamApply()
		{
			m_field_size = 4;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoTeamApply", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// With role_name "abc" the reader consumes 8 + 2 + 3 + 4 + 4 = 21 bytes.
			m_field_list[0].int64_value = apply_id;
			m_field_list[1].string_value = role_name;
			m_field_list[2].int32_value = role_level;
			m_field_list[3].int32_value = role_force;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			apply_id = field.int64_value;

			field = m_field_list[1];
			role_name = field.string_value;

			field = m_field_list[2];
			role_level = field.int32_value;

			field = m_field_list[3];
			role_force = field.int32_value;
		}

		public long apply_id;
		public string role_name;
		public Int32 role_level;
		public Int32 role_force;
	}
}
