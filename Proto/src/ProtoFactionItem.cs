/*
 * Carries a rank, two strings, a level and a score through five positional slots. Serialize fills
 * and writes them in slot order, and Deserialize resets, reads them back in that order and copies
 * them out.
 */
using System;

namespace Proto
{
	public class ProtoFactionItem : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_rank = m_field_list[0];
			field_rank.field_type = 1ul;
			field_rank.int32_value = 0;
			rank = 0;

			ProtoField field_name = m_field_list[1];
			field_name.field_type = 3ul;
			field_name.string_value = "";
			name = "";

			// Each string slot is read as a 2-byte big-endian length followed by that many UTF-8
			// bytes, so a prefix of 00 04 takes the next 4 bytes. Swapping slots 1 and 2 on only
			// one side would exchange the two names on the other.
			ProtoField field_leader_name = m_field_list[2];
			field_leader_name.field_type = 3ul;
			field_leader_name.string_value = "";
			leader_name = "";

			ProtoField field_lvl = m_field_list[3];
			field_lvl.field_type = 1ul;
			field_lvl.int32_value = 0;
			lvl = 0;

			ProtoField field_score = m_field_list[4];
			field_score.field_type = 1ul;
			field_score.int32_value = 0;
			score = 0;
		}

		public ProtoFactionItem()
		{
			m_field_size = 5;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoFactionItem", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = rank;
			m_field_list[1].string_value = name;
			m_field_list[2].string_value = leader_name;
			m_field_list[3].int32_value = lvl;
			m_field_list[4].int32_value = score;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// reset runs before reading so the type codes are in place; a short body leaves the
			// later fields at 0 or empty.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			rank = field.int32_value;

			field = m_field_list[1];
			name = field.string_value;

			field = m_field_list[2];
			leader_name = field.string_value;

			field = m_field_list[3];
			lvl = field.int32_value;

			field = m_field_list[4];
			score = field.int32_value;
		}

		public Int32 rank;
		public string name;
		public string leader_name;
		public Int32 lvl;
		public Int32 score;
	}
}
