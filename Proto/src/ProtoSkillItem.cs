/*
 * Carries a skill id and a level, both 32-bit integers, through two slots. Serialize writes them
 * in that order, and Deserialize resets, reads them back in the same order and copies them out.
 */
using System;

namespace Proto
{
	public class ProtoSkillItem : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_skill_id = m_field_list[0];
			field_skill_id.field_type = 1ul;
			field_skill_id.int32_value = 0;
			skill_id = 0;

			ProtoField field_skill_level = m_field_list[1];
			field_skill_level.field_type = 1ul;
			field_skill_level.int32_value = 0;
			skill_level = 0;
		}

		public ProtoSkillItem()
		{
			m_field_size = 2;
			init_fields();
			reset();
		}

		/// <summary>
		/// Dispose resets the item and pushes it onto the ProtoSkillItem pool, from which
		/// create_instance of that name may hand it out again.
		/// </summary>
		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoSkillItem", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = skill_id;
			m_field_list[1].int32_value = skill_level;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			skill_id = field.int32_value;

			field = m_field_list[1];
			skill_level = field.int32_value;
		}

		public Int32 skill_id;
		public Int32 skill_level;
	}
}
