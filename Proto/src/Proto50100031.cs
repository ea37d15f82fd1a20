/*
 * Maps eighteen values between public fields and the ProtoField slots of m_field_list: seventeen
 * scalar slots plus slot 6, which holds a list of ProtoSkillItem objects. Serialize copies each
 * field into its slot and calls serialize_stream; Deserialize resets, calls unserialize_stream and
 * copies the slots back. The list slot is handled by reference. reset disposes and clears the
 * current items and binds the slot to skill_set. Deserialize moves the decoded items out of
 * whatever list the slot then holds and into skill_set.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50100031 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_beast_name = m_field_list[0];
			field_beast_name.field_type = 3ul;
			field_beast_name.string_value = "";
			beast_name = "";

			ProtoField field_beast_sort = m_field_list[1];
			field_beast_sort.field_type = 1ul;
			field_beast_sort.int32_value = 0;
			beast_sort = 0;

			ProtoField field_beast_level = m_field_list[2];
			field_beast_level.field_type = 1ul;
			field_beast_level.int32_value = 0;
			beast_level = 0;

			ProtoField field_beast_force = m_field_list[3];
			field_beast_force.field_type = 1ul;
			field_beast_force.int32_value = 0;
			beast_force = 0;

			ProtoField field_ability = m_field_list[4];
			field_ability.field_type = 1ul;
			field_ability.int32_value = 0;
			ability = 0;

			ProtoField field_growth = m_field_list[5];
			field_growth.field_type = 1ul;
			field_growth.int32_value = 0;
			growth = 0;

			// Code 108 together with a type name marks the list slot; the name is the element
			// class that skill_set holds.
			ProtoField field_skill_set = m_field_list[6];
			field_skill_set.field_type = 108ul;
			field_skill_set.field_type_name = "ProtoSkillItem";
			// Items are disposed before the list is cleared, so a ProtoSkillItem taken from
			// skill_set earlier must not be used after the next reset or Deserialize.
			if (skill_set != null && skill_set.Count > 0)
			{
				for (int i = 0; i < skill_set.Count; ++i)
				{
					skill_set[i].Dispose();
				}
				skill_set.Clear();
			}
			// On first use the slot is bound to skill_set itself. Otherwise it already holds a
			// list, such as skill_set after Serialize, and that list is emptied instead.
			if (null == field_skill_set.object_value)
				field_skill_set.object_value = skill_set;
			else
				(field_skill_set.object_value as System.Collections.IList).Clear();

			ProtoField field_sky_soul = m_field_list[7];
			field_sky_soul.field_type = 1ul;
			field_sky_soul.int32_value = 0;
			sky_soul = 0;

			ProtoField field_earth_soul = m_field_list[8];
			field_earth_soul.field_type = 1ul;
			field_earth_soul.int32_value = 0;
			earth_soul = 0;

			ProtoField field_life_soul = m_field_list[9];
			field_life_soul.field_type = 1ul;
			field_life_soul.int32_value = 0;
			life_soul = 0;

			ProtoField field_attack = m_field_list[10];
			field_attack.field_type = 1ul;
			field_attack.int32_value = 0;
			attack = 0;

			ProtoField field_hit = m_field_list[11];
			field_hit.field_type = 1ul;
			field_hit.int32_value = 0;
			hit = 0;

			ProtoField field_crit = m_field_list[12];
			field_crit.field_type = 1ul;
			field_crit.int32_value = 0;
			crit = 0;

			ProtoField field_sky_value = m_field_list[13];
			field_sky_value.field_type = 1ul;
			field_sky_value.int32_value = 0;
			sky_value = 0;

			ProtoField field_life_value = m_field_list[14];
			field_life_value.field_type = 1ul;
			field_life_value.int32_value = 0;
			life_value = 0;

			ProtoField field_earth_value = m_field_list[15];
			field_earth_value.field_type = 1ul;
			field_earth_value.int32_value = 0;
			earth_value = 0;

			ProtoField field_mount_grade = m_field_list[16];
			field_mount_grade.field_type = 1ul;
			field_mount_grade.int32_value = 0;
			mount_grade = 0;

			ProtoField field_mount_shape = m_field_list[17];
			field_mount_shape.field_type = 1ul;
			field_mount_shape.int32_value = 0;
			mount_shape = 0;
		}

		public Proto50100031()
		{
			// reset indexes slots 0 to 17, so the count is set and init_fields runs before it.
			m_field_size = 18;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			// Returns this instance to the factory under the literal class name. The skill items
			// are not disposed here but by the next reset.
			ProtoFactory.Instance().recycle_instance("Proto50100031", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].string_value = beast_name;
			m_field_list[1].int32_value = beast_sort;
			m_field_list[2].int32_value = beast_level;
			m_field_list[3].int32_value = beast_force;
			m_field_list[4].int32_value = ability;
			m_field_list[5].int32_value = growth;
			// The slot gets a reference to skill_set, not a copy, so serialize_stream reads the
			// live list.
			m_field_list[6].object_value = skill_set;
			m_field_list[7].int32_value = sky_soul;
			m_field_list[8].int32_value = earth_soul;
			m_field_list[9].int32_value = life_soul;
			m_field_list[10].int32_value = attack;
			m_field_list[11].int32_value = hit;
			m_field_list[12].int32_value = crit;
			m_field_list[13].int32_value = sky_value;
			m_field_list[14].int32_value = life_value;
			m_field_list[15].int32_value = earth_value;
			m_field_list[16].int32_value = mount_grade;
			m_field_list[17].int32_value = mount_shape;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			beast_name = field.string_value;

			field = m_field_list[1];
			beast_sort = field.int32_value;

			field = m_field_list[2];
			beast_level = field.int32_value;

			field = m_field_list[3];
			beast_force = field.int32_value;

			field = m_field_list[4];
			ability = field.int32_value;

			field = m_field_list[5];
			growth = field.int32_value;

			field = m_field_list[6];
			// Reading the decoded list and then nulling the slot detaches it, so the next reset
			// binds the slot back to skill_set rather than clearing the decoded list.
			System.Collections.IList old_skill_set = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_skill_set != null)
			{
				for (int i = 0; i < old_skill_set.Count; ++i)
				{
					// The as cast turns any element that is not a ProtoSkillItem into a null entry
					// instead of throwing.
					skill_set.Add(old_skill_set[i] as ProtoSkillItem);
				}
				// Clearing drops the decoded list's references to the items, which skill_set now
				// holds.
				old_skill_set.Clear();
			}

			field = m_field_list[7];
			sky_soul = field.int32_value;

			field = m_field_list[8];
			earth_soul = field.int32_value;

			field = m_field_list[9];
			life_soul = field.int32_value;

			field = m_field_list[10];
			attack = field.int32_value;

			field = m_field_list[11];
			hit = field.int32_value;

			field = m_field_list[12];
			crit = field.int32_value;

			field = m_field_list[13];
			sky_value = field.int32_value;

			field = m_field_list[14];
			life_value = field.int32_value;

			field = m_field_list[15];
			earth_value = field.int32_value;

			field = m_field_list[16];
			mount_grade = field.int32_value;

			field = m_field_list[17];
			mount_shape = field.int32_value;
		}

		public string beast_name;
		public Int32 beast_sort;
		public Int32 beast_level;
		public Int32 beast_force;
		public Int32 ability;
		public Int32 growth;
		/// <summary>
		/// Created once with the object and then reused: reset and Deserialize clear and refill it
		/// but never replace it.
		/// </summary>
		public List<ProtoSkillItem> skill_set = new List<ProtoSkillItem>();
		public Int32 sky_soul;
		public Int32 earth_soul;
		public Int32 life_soul;
		public Int32 attack;
		public Int32 hit;
		public Int32 crit;
		public Int32 sky_value;
		public Int32 life_value;
		public Int32 earth_value;
		public Int32 mount_grade;
		public Int32 mount_shape;
	}
}
