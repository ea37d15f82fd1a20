/*
 * Carries a rank, a team name, a team force and a worth through four positional slots. Serialize
 * copies and writes them in slot order, and Deserialize resets, reads them back in the same order
 * and copies them out.
 */
using System;

namespace Proto
{
	public class ProtoWorthRanker : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_rank = m_field_list[0];
			field_rank.field_type = 1ul;
			field_rank.int32_value = 0;
			rank = 0;

			ProtoField field_team_name = m_field_list[1];
			field_team_name.field_type = 3ul;
			field_team_name.string_value = "";
			team_name = "";

			ProtoField field_team_force = m_field_list[2];
			field_team_force.field_type = 1ul;
			field_team_force.int32_value = 0;
			team_force = 0;

			ProtoField field_worth = m_field_list[3];
			field_worth.field_type = 1ul;
			field_worth.int32_value = 0;
			worth = 0;
		}

		public ProtoWorthRanker()
		{
			m_field_size = 4;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoWorthRanker", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// Only team_name varies in size: with "ab" the reader consumes 4 + 2 + 2 + 4 + 4 = 16
			// bytes.
			m_field_list[0].int32_value = rank;
			m_field_list[1].string_value = team_name;
			m_field_list[2].int32_value = team_force;
			m_field_list[3].int32_value = worth;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// reset restores the type codes that read_field switches on; if the bytes run out, the
			// later fields read as 0 or empty.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			rank = field.int32_value;

			field = m_field_list[1];
			team_name = field.string_value;

			field = m_field_list[2];
			team_force = field.int32_value;

			field = m_field_list[3];
			worth = field.int32_value;
		}

		public Int32 rank;
		public string team_name;
		public Int32 team_force;
		public Int32 worth;
	}
}
