/*
 * Message with three numbers in slots 0 to 2 (illusion_level, illusion_exp and illusion_id) and a
 * list of SpoorIllusionInfo in slot 3. Serialize copies the public fields into the slots and
 * writes them. Deserialize resets, reads, copies the numbers back, and moves the list items read
 * into illusion_list. Dispose returns the instance to ProtoFactory's pool.
 */
using System;
using System.Collections.Generic;


namespace Proto
{
	public class Proto81403202 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_illusion_level = m_field_list[0];
			field_illusion_level.field_type = 1ul;
			field_illusion_level.int32_value = 0;
			illusion_level = 0;

			ProtoField field_illusion_exp = m_field_list[1];
			field_illusion_exp.field_type = 2ul;
			field_illusion_exp.int64_value = 0L;
			illusion_exp = 0L;

			ProtoField field_illusion_id = m_field_list[2];
			field_illusion_id.field_type = 1ul;
			field_illusion_id.int32_value = 0;
			illusion_id = 0;

			ProtoField field_illusion_list = m_field_list[3];
			field_illusion_list.field_type = 108ul;
			field_illusion_list.field_type_name = "SpoorIllusionInfo";
			// Each held item is disposed before the list is emptied, so a reused instance carries
			// no items from earlier use.
			if (illusion_list != null && illusion_list.Count > 0)
			{
				for (int i = 0; i < illusion_list.Count; ++i)
				{
					illusion_list[i].Dispose();
				}
				illusion_list.Clear();
			}
			// After a Deserialize the slot is null and is rebound to illusion_list here; otherwise
			// the list already in the slot is emptied.
			if (null == field_illusion_list.object_value)
				field_illusion_list.object_value = illusion_list;
			else
				(field_illusion_list.object_value as System.Collections.IList).Clear();
		}

		public Proto81403202()
		{
			// There is one slot per public field, and the indices 0 to 3 below rely on this count.
			m_field_size = 4;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto81403202", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = illusion_level;
			m_field_list[1].int64_value = illusion_exp;
			m_field_list[2].int32_value = illusion_id;

			// The list slot is reassigned on every call, because Deserialize leaves it null.
			m_field_list[3].object_value = illusion_list;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			illusion_level = field.int32_value;

			field = m_field_list[1];
			illusion_exp = field.int64_value;

			field = m_field_list[2];
			illusion_id = field.int32_value;

			field = m_field_list[3];
			// Items the reader left in the slot are appended to illusion_list, each cast to
			// SpoorIllusionInfo, so a non-matching item becomes null. The reader's list is then
			// cleared, and the slot is nulled so only illusion_list refers to the items.
			System.Collections.IList old_illusion_list = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_illusion_list != null)
			{
				for (int i = 0; i < old_illusion_list.Count; ++i)
				{
					illusion_list.Add(old_illusion_list[i] as SpoorIllusionInfo);
				}
				old_illusion_list.Clear();
			}
		}

		public Int32 illusion_level;
		public long illusion_exp;
		public Int32 illusion_id;

		public List<SpoorIllusionInfo> illusion_list = new List<SpoorIllusionInfo>();
	}
}
