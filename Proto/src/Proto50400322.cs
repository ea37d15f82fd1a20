/*
 * Carries three Int32 values, page, all_page and left_time, in slots 0 to 2 of m_field_list, and a
 * list of ProtoFERankItem entries in slot 3. reset zeroes the numbers and disposes the old
 * entries, and Serialize copies each public field into its slot. Deserialize reads the slots back
 * after unserialize_stream and moves the entry list into rank_set.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50400322 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_page = m_field_list[0];
			field_page.field_type = 1ul;
			field_page.int32_value = 0;
			page = 0;

			ProtoField field_all_page = m_field_list[1];
			field_all_page.field_type = 1ul;
			field_all_page.int32_value = 0;
			all_page = 0;

			ProtoField field_left_time = m_field_list[2];
			field_left_time.field_type = 1ul;
			field_left_time.int32_value = 0;
			left_time = 0;

			ProtoField field_rank_set = m_field_list[3];
			field_rank_set.field_type = 108ul;
			field_rank_set.field_type_name = "ProtoFERankItem";
			if (rank_set != null && rank_set.Count > 0)
			{
				for (int i = 0; i < rank_set.Count; ++i)
				{
					// Disposing before Clear returns each pooled entry from the last use to the
					// factory.
					rank_set[i].Dispose();
				}
				rank_set.Clear();
			}
			if (null == field_rank_set.object_value)
				field_rank_set.object_value = rank_set;
			else
				(field_rank_set.object_value as System.Collections.IList).Clear();
		}

		public Proto50400322()
		{
			// m_field_size matches the four slots, 0 to 3, that reset indexes, and it is set
			// before init_fields.
			m_field_size = 4;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50400322", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = page;
			m_field_list[1].int32_value = all_page;
			m_field_list[2].int32_value = left_time;
			m_field_list[3].object_value = rank_set;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			page = field.int32_value;

			field = m_field_list[1];
			all_page = field.int32_value;

			field = m_field_list[2];
			left_time = field.int32_value;

			field = m_field_list[3];
			System.Collections.IList old_rank_set = field.object_value as System.Collections.IList;
			// object_value is cleared so the slot no longer refers to the list just read, and the
			// next reset links rank_set back.
			field.object_value = null;
			if (old_rank_set != null)
			{
				for (int i = 0; i < old_rank_set.Count; ++i)
				{
					rank_set.Add(old_rank_set[i] as ProtoFERankItem);
				}
				old_rank_set.Clear();
			}
		}

		public Int32 page;
		public Int32 all_page;
		public Int32 left_time;
		public List<ProtoFERankItem> rank_set = new List<ProtoFERankItem>();
	}
}
