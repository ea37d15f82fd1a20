/*
 * Carries promot_turns and fight_result as int32, three team names as strings, and a list of
 * ProtoCombatRound objects in slot 5 of m_field_list. Serialize copies the fields into their
 * slots, the list by reference, and calls serialize_stream. Deserialize resets, calls
 * unserialize_stream, reads the scalars back and moves the decoded rounds into round_list.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50101519 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_promot_turns = m_field_list[0];
			field_promot_turns.field_type = 1ul;
			field_promot_turns.int32_value = 0;
			promot_turns = 0;

			ProtoField field_fight_result = m_field_list[1];
			field_fight_result.field_type = 1ul;
			field_fight_result.int32_value = 0;
			fight_result = 0;

			ProtoField field_left_team_name = m_field_list[2];
			field_left_team_name.field_type = 3ul;
			field_left_team_name.string_value = "";
			left_team_name = "";

			ProtoField field_right_team_name = m_field_list[3];
			field_right_team_name.field_type = 3ul;
			field_right_team_name.string_value = "";
			right_team_name = "";

			ProtoField field_win_team_name = m_field_list[4];
			field_win_team_name.field_type = 3ul;
			field_win_team_name.string_value = "";
			win_team_name = "";

			ProtoField field_round_list = m_field_list[5];
			field_round_list.field_type = 108ul;
			field_round_list.field_type_name = "ProtoCombatRound";
			// Each held round is disposed and the list emptied, so round objects read from
			// round_list should not be used after the next reset or Deserialize.
			if (round_list != null && round_list.Count > 0)
			{
				for (int i = 0; i < round_list.Count; ++i)
				{
					round_list[i].Dispose();
				}
				round_list.Clear();
			}
			// The slot is bound to round_list only when it is null; if it already holds a list,
			// that list is cleared instead.
			if (null == field_round_list.object_value)
				field_round_list.object_value = round_list;
			else
				(field_round_list.object_value as System.Collections.IList).Clear();
		}

		public Proto50101519()
		{
			m_field_size = 6;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50101519", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = promot_turns;
			m_field_list[1].int32_value = fight_result;
			m_field_list[2].string_value = left_team_name;
			m_field_list[3].string_value = right_team_name;
			m_field_list[4].string_value = win_team_name;
			m_field_list[5].object_value = round_list;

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
			fight_result = field.int32_value;

			field = m_field_list[2];
			left_team_name = field.string_value;

			field = m_field_list[3];
			right_team_name = field.string_value;

			field = m_field_list[4];
			win_team_name = field.string_value;

			field = m_field_list[5];
			// Nulling the slot detaches the decoded list, which lets the next reset bind the slot
			// back to round_list.
			System.Collections.IList old_round_list = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_round_list != null)
			{
				for (int i = 0; i < old_round_list.Count; ++i)
				{
					// The as cast adds a null entry for any element that is not a
					// ProtoCombatRound.
					round_list.Add(old_round_list[i] as ProtoCombatRound);
				}
				old_round_list.Clear();
			}
		}

		public Int32 promot_turns;
		public Int32 fight_result;
		public string left_team_name;
		public string right_team_name;
		public string win_team_name;
		public List<ProtoCombatRound> round_list = new List<ProtoCombatRound>();
	}
}
