/*
 * Maps twelve scalar values onto slots 0 through 11 of m_field_list: three strings and nine Int32
 * values. reset zeroes both the public fields and the slots, Serialize copies each public field
 * into its slot before serialize_stream, and Deserialize reads every slot back after
 * unserialize_stream. Each value's slot index is fixed by position and must agree across all three
 * methods.
 */
using System;

namespace Proto
{
	public class Proto50200001 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			// Both the slot and the public field are reset, and field_type is reassigned on every
			// call, so a reused pooled instance starts from the same state as a new one.
			ProtoField field_name = m_field_list[0];
			field_name.field_type = 3ul;
			field_name.string_value = "";
			name = "";

			ProtoField field_leader_name = m_field_list[1];
			field_leader_name.field_type = 3ul;
			field_leader_name.string_value = "";
			leader_name = "";

			ProtoField field_lvl = m_field_list[2];
			field_lvl.field_type = 1ul;
			field_lvl.int32_value = 0;
			lvl = 0;

			ProtoField field_total_exp = m_field_list[3];
			field_total_exp.field_type = 1ul;
			field_total_exp.int32_value = 0;
			total_exp = 0;

			ProtoField field_current_exp = m_field_list[4];
			field_current_exp.field_type = 1ul;
			field_current_exp.int32_value = 0;
			current_exp = 0;

			ProtoField field_count = m_field_list[5];
			field_count.field_type = 1ul;
			field_count.int32_value = 0;
			count = 0;

			ProtoField field_intro = m_field_list[6];
			field_intro.field_type = 3ul;
			field_intro.string_value = "";
			intro = "";

			ProtoField field_rank = m_field_list[7];
			field_rank.field_type = 1ul;
			field_rank.int32_value = 0;
			rank = 0;

			ProtoField field_left_recruit_time = m_field_list[8];
			field_left_recruit_time.field_type = 1ul;
			field_left_recruit_time.int32_value = 0;
			left_recruit_time = 0;

			ProtoField field_post = m_field_list[9];
			field_post.field_type = 1ul;
			field_post.int32_value = 0;
			post = 0;

			ProtoField field_has_salary = m_field_list[10];
			field_has_salary.field_type = 1ul;
			field_has_salary.int32_value = 0;
			has_salary = 0;

			ProtoField field_auto_accept = m_field_list[11];
			field_auto_accept.field_type = 1ul;
			field_auto_accept.int32_value = 0;
			auto_accept = 0;
		}

		public Proto50200001()
		{
			// m_field_size is set before init_fields, and reset runs after it, because reset
			// indexes m_field_list[0] to m_field_list[11]. Adding a value means raising this count
			// and adding the slot in reset, Serialize and Deserialize.
			m_field_size = 12;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50200001", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// For example, lvl goes to slot 2 and intro to slot 6, and Deserialize reads them from
			// those same indices.
			m_field_list[0].string_value = name;
			m_field_list[1].string_value = leader_name;
			m_field_list[2].int32_value = lvl;
			m_field_list[3].int32_value = total_exp;
			m_field_list[4].int32_value = current_exp;
			m_field_list[5].int32_value = count;
			m_field_list[6].string_value = intro;
			m_field_list[7].int32_value = rank;
			m_field_list[8].int32_value = left_recruit_time;
			m_field_list[9].int32_value = post;
			m_field_list[10].int32_value = has_salary;
			m_field_list[11].int32_value = auto_accept;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// reset runs first, so a slot that unserialize_stream leaves untouched reads back as 0
			// or an empty string rather than as a value from the previous use.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			name = field.string_value;

			field = m_field_list[1];
			leader_name = field.string_value;

			field = m_field_list[2];
			lvl = field.int32_value;

			field = m_field_list[3];
			total_exp = field.int32_value;

			field = m_field_list[4];
			current_exp = field.int32_value;

			field = m_field_list[5];
			count = field.int32_value;

			field = m_field_list[6];
			intro = field.string_value;

			field = m_field_list[7];
			rank = field.int32_value;

			field = m_field_list[8];
			left_recruit_time = field.int32_value;

			field = m_field_list[9];
			post = field.int32_value;

			field = m_field_list[10];
			has_salary = field.int32_value;

			field = m_field_list[11];
			auto_accept = field.int32_value;
		}

		public string name;
		public string leader_name;
		public Int32 lvl;
		public Int32 total_exp;
		public Int32 current_exp;
		public Int32 count;
		public string intro;
		public Int32 rank;
		public Int32 left_recruit_time;
		public Int32 post;
		public Int32 has_salary;
		public Int32 auto_accept;
	}
}
