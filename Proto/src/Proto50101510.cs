/*
 * Carries four values (team_id, team_name, team_force and server_name) in slots 0 to 3 of
 * m_field_list. Serialize copies the public fields into the slots and calls serialize_stream;
 * Deserialize resets, calls unserialize_stream and copies the slots back.
 */
using System;

namespace Proto
{
	public class Proto50101510 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		/// <summary>
		/// Slots 0 and 2 are numbers (code 2 for int64_value, 1 for int32_value) and slots 1 and 3
		/// are strings (code 3); all start at 0 or an empty string.
		/// </summary>
		public void reset()
		{
			ProtoField field_team_id = m_field_list[0];
			field_team_id.field_type = 2ul;
			field_team_id.int64_value = 0L;
			team_id = 0L;

			ProtoField field_team_name = m_field_list[1];
			field_team_name.field_type = 3ul;
			field_team_name.string_value = "";
			team_name = "";

			ProtoField field_team_force = m_field_list[2];
			field_team_force.field_type = 1ul;
			field_team_force.int32_value = 0;
			team_force = 0;

			ProtoField field_server_name = m_field_list[3];
			field_server_name.field_type = 3ul;
			field_server_name.string_value = "";
			server_name = "";
		}

		public Proto50101510()
		{
			// Four slots, matching the indexes 0 to 3 that reset uses right after init_fields.
			m_field_size = 4;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50101510", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int64_value = team_id;
			m_field_list[1].string_value = team_name;
			m_field_list[2].int32_value = team_force;
			m_field_list[3].string_value = server_name;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			team_id = field.int64_value;

			field = m_field_list[1];
			team_name = field.string_value;

			field = m_field_list[2];
			team_force = field.int32_value;

			field = m_field_list[3];
			server_name = field.string_value;
		}

		public long team_id;
		public string team_name;
		public Int32 team_force;
		public string server_name;
	}
}
