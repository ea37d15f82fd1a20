/*
 * Maps nineteen values between public fields and the ProtoField slots of m_field_list. Slots 0 to
 * 17 are scalars: mostly int32, with league_id and fight_force as int64 and two strings. Slot 18
 * holds a list of ProtoSkillItem. Serialize fills the slots from the fields and calls
 * serialize_stream; Deserialize resets, calls unserialize_stream and reads the slots back. Slot
 * indexes must agree across reset, Serialize and Deserialize, because nothing else ties a field to
 * its slot.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50100156 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		/// <summary>
		/// Each scalar slot gets its type code (1 for int32_value, 2 for int64_value, 3 for
		/// string_value) and its default, and the matching field is zeroed or emptied; the list
		/// slot is handled last.
		/// </summary>
		public void reset()
		{
			ProtoField field_role_name = m_field_list[0];
			field_role_name.field_type = 3ul;
			field_role_name.string_value = "";
			role_name = "";

			ProtoField field_attack_lower = m_field_list[1];
			field_attack_lower.field_type = 1ul;
			field_attack_lower.int32_value = 0;
			attack_lower = 0;

			ProtoField field_attack_upper = m_field_list[2];
			field_attack_upper.field_type = 1ul;
			field_attack_upper.int32_value = 0;
			attack_upper = 0;

			ProtoField field_defence_lower = m_field_list[3];
			field_defence_lower.field_type = 1ul;
			field_defence_lower.int32_value = 0;
			defence_lower = 0;

			ProtoField field_defence_upper = m_field_list[4];
			field_defence_upper.field_type = 1ul;
			field_defence_upper.int32_value = 0;
			defence_upper = 0;

			ProtoField field_hit = m_field_list[5];
			field_hit.field_type = 1ul;
			field_hit.int32_value = 0;
			hit = 0;

			ProtoField field_dodge = m_field_list[6];
			field_dodge.field_type = 1ul;
			field_dodge.int32_value = 0;
			dodge = 0;

			ProtoField field_crit = m_field_list[7];
			field_crit.field_type = 1ul;
			field_crit.int32_value = 0;
			crit = 0;

			ProtoField field_toughness = m_field_list[8];
			field_toughness.field_type = 1ul;
			field_toughness.int32_value = 0;
			toughness = 0;

			ProtoField field_max_blood = m_field_list[9];
			field_max_blood.field_type = 1ul;
			field_max_blood.int32_value = 0;
			max_blood = 0;

			ProtoField field_level = m_field_list[10];
			field_level.field_type = 1ul;
			field_level.int32_value = 0;
			level = 0;

			ProtoField field_lucky = m_field_list[11];
			field_lucky.field_type = 1ul;
			field_lucky.int32_value = 0;
			lucky = 0;

			ProtoField field_killing_value = m_field_list[12];
			field_killing_value.field_type = 1ul;
			field_killing_value.int32_value = 0;
			killing_value = 0;

			ProtoField field_career = m_field_list[13];
			field_career.field_type = 1ul;
			field_career.int32_value = 0;
			career = 0;

			ProtoField field_vip_status = m_field_list[14];
			field_vip_status.field_type = 1ul;
			field_vip_status.int32_value = 0;
			vip_status = 0;

			ProtoField field_league_id = m_field_list[15];
			field_league_id.field_type = 2ul;
			field_league_id.int64_value = 0L;
			league_id = 0L;

			ProtoField field_league_name = m_field_list[16];
			field_league_name.field_type = 3ul;
			field_league_name.string_value = "";
			league_name = "";

			ProtoField field_fight_force = m_field_list[17];
			field_fight_force.field_type = 2ul;
			field_fight_force.int64_value = 0L;
			fight_force = 0L;

			// Code 108 with the type name marks slot 18 as a list of ProtoSkillItem.
			ProtoField field_skill_list = m_field_list[18];
			field_skill_list.field_type = 108ul;
			field_skill_list.field_type_name = "ProtoSkillItem";
			// Each item is disposed before the list is emptied, so references to old items taken
			// from skill_list must not be kept past a reset or Deserialize.
			if (skill_list != null && skill_list.Count > 0)
			{
				for (int i = 0; i < skill_list.Count; ++i)
				{
					skill_list[i].Dispose();
				}
				skill_list.Clear();
			}
			// A null slot is bound to skill_list itself. A slot that already holds a list, for
			// example skill_list after Serialize, has that list emptied instead.
			if (null == field_skill_list.object_value)
				field_skill_list.object_value = skill_list;
			else
				(field_skill_list.object_value as System.Collections.IList).Clear();
		}

		public Proto50100156()
		{
			// reset touches slots 0 to 18, so m_field_size and init_fields must come before it.
			m_field_size = 19;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			// Hands this instance back to the factory keyed by the literal class name. Fields and
			// skill items are left as they are until the next reset.
			ProtoFactory.Instance().recycle_instance("Proto50100156", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].string_value = role_name;
			m_field_list[1].int32_value = attack_lower;
			m_field_list[2].int32_value = attack_upper;
			m_field_list[3].int32_value = defence_lower;
			m_field_list[4].int32_value = defence_upper;
			m_field_list[5].int32_value = hit;
			m_field_list[6].int32_value = dodge;
			m_field_list[7].int32_value = crit;
			m_field_list[8].int32_value = toughness;
			m_field_list[9].int32_value = max_blood;
			m_field_list[10].int32_value = level;
			m_field_list[11].int32_value = lucky;
			m_field_list[12].int32_value = killing_value;
			m_field_list[13].int32_value = career;
			m_field_list[14].int32_value = vip_status;
			m_field_list[15].int64_value = league_id;
			m_field_list[16].string_value = league_name;
			m_field_list[17].int64_value = fight_force;
			// Passes the live skill_list by reference, so serialize_stream sees whatever items it
			// holds at this moment.
			m_field_list[18].object_value = skill_list;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// reset disposes the previous skill items and zeroes every scalar, so a slot the
			// stream leaves untouched reads back as a default.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			role_name = field.string_value;

			field = m_field_list[1];
			attack_lower = field.int32_value;

			field = m_field_list[2];
			attack_upper = field.int32_value;

			field = m_field_list[3];
			defence_lower = field.int32_value;

			field = m_field_list[4];
			defence_upper = field.int32_value;

			field = m_field_list[5];
			hit = field.int32_value;

			field = m_field_list[6];
			dodge = field.int32_value;

			field = m_field_list[7];
			crit = field.int32_value;

			field = m_field_list[8];
			toughness = field.int32_value;

			field = m_field_list[9];
			max_blood = field.int32_value;

			field = m_field_list[10];
			level = field.int32_value;

			field = m_field_list[11];
			lucky = field.int32_value;

			field = m_field_list[12];
			killing_value = field.int32_value;

			field = m_field_list[13];
			career = field.int32_value;

			field = m_field_list[14];
			vip_status = field.int32_value;

			field = m_field_list[15];
			league_id = field.int64_value;

			field = m_field_list[16];
			league_name = field.string_value;

			field = m_field_list[17];
			fight_force = field.int64_value;

			field = m_field_list[18];
			// Taking the decoded list and setting the slot to null detaches it. The next reset
			// then binds the slot to skill_list again instead of clearing this list.
			System.Collections.IList old_skill_list = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_skill_list != null)
			{
				for (int i = 0; i < old_skill_list.Count; ++i)
				{
					// Elements that are not ProtoSkillItem become null through the as cast; the
					// item count is kept either way.
					skill_list.Add(old_skill_list[i] as ProtoSkillItem);
				}
				old_skill_list.Clear();
			}
		}

		public string role_name;
		public Int32 attack_lower;
		public Int32 attack_upper;
		public Int32 defence_lower;
		public Int32 defence_upper;
		public Int32 hit;
		public Int32 dodge;
		public Int32 crit;
		public Int32 toughness;
		public Int32 max_blood;
		public Int32 level;
		public Int32 lucky;
		public Int32 killing_value;
		public Int32 career;
		public Int32 vip_status;
		public long league_id;
		public string league_name;
		public long fight_force;
		/// <summary>
		/// Never reassigned: reset, Serialize and Deserialize all work on this one instance.
		/// </summary>
		public List<ProtoSkillItem> skill_list = new List<ProtoSkillItem>();
	}
}
