/*
 * Carries a team name and an icon number as a nested message. Proto80101508 holds two of them, and
 * the reader creates one by name after a nonzero presence byte and then calls Deserialize on it.
 */
using System;

namespace Proto
{
	public class ProtoPairTeam : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_team_name = m_field_list[0];
			field_team_name.field_type = 3ul;
			field_team_name.string_value = "";
			team_name = "";

			ProtoField field_team_icon = m_field_list[1];
			field_team_icon.field_type = 1ul;
			field_team_icon.int32_value = 0;
			team_icon = 0;
		}

		public ProtoPairTeam()
		{
			m_field_size = 2;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoPairTeam", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].string_value = team_name;
			m_field_list[1].int32_value = team_icon;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Resetting restores the slot type codes that read_field switches on before any bytes
			// are taken.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			team_name = field.string_value;

			field = m_field_list[1];
			team_icon = field.int32_value;
		}

		public string team_name;
		public Int32 team_icon;
	}
}
