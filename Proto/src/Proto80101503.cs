/*
 * Carries thirteen values in slots 0 to 12 of m_field_list. Slots 0 to 4 hold win_team_icon,
 * win_team_name, win_team_force, win_alive_teamer and win_left_blood, slots 5 to 9 hold the
 * matching loss_ values, slot 10 holds promot_turns, and slots 11 and 12 hold the two long team
 * ids. reset clears the public fields and slots together, Serialize copies the fields in before
 * serialize_stream, and Deserialize reads them back after unserialize_stream.
 */
using System;

namespace Proto
{
	public class Proto80101503 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			// field_type is reassigned on each reset along with the value, so a pooled instance
			// returns to the state the constructor gives it.
			ProtoField field_win_team_icon = m_field_list[0];
			field_win_team_icon.field_type = 1ul;
			field_win_team_icon.int32_value = 0;
			win_team_icon = 0;

			ProtoField field_win_team_name = m_field_list[1];
			field_win_team_name.field_type = 3ul;
			field_win_team_name.string_value = "";
			win_team_name = "";

			ProtoField field_win_team_force = m_field_list[2];
			field_win_team_force.field_type = 1ul;
			field_win_team_force.int32_value = 0;
			win_team_force = 0;

			ProtoField field_win_alive_teamer = m_field_list[3];
			field_win_alive_teamer.field_type = 1ul;
			field_win_alive_teamer.int32_value = 0;
			win_alive_teamer = 0;

			ProtoField field_win_left_blood = m_field_list[4];
			field_win_left_blood.field_type = 1ul;
			field_win_left_blood.int32_value = 0;
			win_left_blood = 0;

			ProtoField field_loss_team_icon = m_field_list[5];
			field_loss_team_icon.field_type = 1ul;
			field_loss_team_icon.int32_value = 0;
			loss_team_icon = 0;

			ProtoField field_loss_team_name = m_field_list[6];
			field_loss_team_name.field_type = 3ul;
			field_loss_team_name.string_value = "";
			loss_team_name = "";

			ProtoField field_loss_team_force = m_field_list[7];
			field_loss_team_force.field_type = 1ul;
			field_loss_team_force.int32_value = 0;
			loss_team_force = 0;

			ProtoField field_loss_alive_teamer = m_field_list[8];
			field_loss_alive_teamer.field_type = 1ul;
			field_loss_alive_teamer.int32_value = 0;
			loss_alive_teamer = 0;

			ProtoField field_loss_left_blood = m_field_list[9];
			field_loss_left_blood.field_type = 1ul;
			field_loss_left_blood.int32_value = 0;
			loss_left_blood = 0;

			ProtoField field_promot_turns = m_field_list[10];
			field_promot_turns.field_type = 1ul;
			field_promot_turns.int32_value = 0;
			promot_turns = 0;

			ProtoField field_left_team_id = m_field_list[11];
			// The two team ids are long and use int64_value, while every other numeric slot uses
			// int32_value.
			field_left_team_id.field_type = 2ul;
			field_left_team_id.int64_value = 0L;
			left_team_id = 0L;

			ProtoField field_right_team_id = m_field_list[12];
			field_right_team_id.field_type = 2ul;
			field_right_team_id.int64_value = 0L;
			right_team_id = 0L;
		}

		public Proto80101503()
		{
			// reset touches m_field_list[0] through m_field_list[12], so this count must be 13 and
			// stay equal to the highest index plus one.
			m_field_size = 13;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto80101503", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// Each index must line up with the same index in reset and Deserialize. For example,
			// win_left_blood is slot 4 and loss_left_blood is slot 9, five apart like every win_
			// and loss_ pair.
			m_field_list[0].int32_value = win_team_icon;
			m_field_list[1].string_value = win_team_name;
			m_field_list[2].int32_value = win_team_force;
			m_field_list[3].int32_value = win_alive_teamer;
			m_field_list[4].int32_value = win_left_blood;
			m_field_list[5].int32_value = loss_team_icon;
			m_field_list[6].string_value = loss_team_name;
			m_field_list[7].int32_value = loss_team_force;
			m_field_list[8].int32_value = loss_alive_teamer;
			m_field_list[9].int32_value = loss_left_blood;
			m_field_list[10].int32_value = promot_turns;
			m_field_list[11].int64_value = left_team_id;
			m_field_list[12].int64_value = right_team_id;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// reset runs first, so a slot that unserialize_stream does not set reads as 0 or an
			// empty string.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			win_team_icon = field.int32_value;

			field = m_field_list[1];
			win_team_name = field.string_value;

			field = m_field_list[2];
			win_team_force = field.int32_value;

			field = m_field_list[3];
			win_alive_teamer = field.int32_value;

			field = m_field_list[4];
			win_left_blood = field.int32_value;

			field = m_field_list[5];
			loss_team_icon = field.int32_value;

			field = m_field_list[6];
			loss_team_name = field.string_value;

			field = m_field_list[7];
			loss_team_force = field.int32_value;

			field = m_field_list[8];
			loss_alive_teamer = field.int32_value;

			field = m_field_list[9];
			loss_left_blood = field.int32_value;

			field = m_field_list[10];
			promot_turns = field.int32_value;

			field = m_field_list[11];
			left_team_id = field.int64_value;

			field = m_field_list[12];
			right_team_id = field.int64_value;
		}

		/// <summary>
		/// The win_ and loss_ groups each hold four Int32 values and one string, followed by
		/// promot_turns and the two long ids.
		/// </summary>
		public Int32 win_team_icon;
		public string win_team_name;
		public Int32 win_team_force;
		public Int32 win_alive_teamer;
		public Int32 win_left_blood;
		public Int32 loss_team_icon;
		public string loss_team_name;
		public Int32 loss_team_force;
		public Int32 loss_alive_teamer;
		public Int32 loss_left_blood;
		public Int32 promot_turns;
		public long left_team_id;
		public long right_team_id;
	}
}
