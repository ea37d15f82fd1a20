/*
 * Carries two integers around a string through three positional slots: Serialize copies the fields
 * into the slots and writes them in order, and Deserialize resets, reads the slots in the same
 * order and copies them back.
 */
using System;

namespace Proto
{
	public class ProtoBet : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			// The type codes pick the read: code 1 takes 4 big-endian bytes, and code 3 takes a
			// 2-byte length followed by that many UTF-8 bytes.
			ProtoField field_promot_turns = m_field_list[0];
			field_promot_turns.field_type = 1ul;
			field_promot_turns.int32_value = 0;
			promot_turns = 0;

			ProtoField field_team_name = m_field_list[1];
			field_team_name.field_type = 3ul;
			field_team_name.string_value = "";
			team_name = "";

			ProtoField field_copper = m_field_list[2];
			field_copper.field_type = 1ul;
			field_copper.int32_value = 0;
			copper = 0;
		}

		public ProtoBet()
		{
			m_field_size = 3;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoBet", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// Slot order is the wire order; reading back a team_name of "abc" consumes 4 + 2 + 3 +
			// 4 = 13 bytes.
			m_field_list[0].int32_value = promot_turns;
			m_field_list[1].string_value = team_name;
			m_field_list[2].int32_value = copper;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			promot_turns = field.int32_value;

			field = m_field_list[1];
			team_name = field.string_value;

			field = m_field_list[2];
			copper = field.int32_value;
		}

		public Int32 promot_turns;
		public string team_name;
		public Int32 copper;
	}
}
