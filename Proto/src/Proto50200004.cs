/*
 * Holds two Int32 values, page_now and total_pages, in slots 0 and 1, and a list of
 * ProtoFactionApply entries in slot 2. reset zeroes the numbers and disposes any old entries.
 * Serialize copies all three into m_field_list before serialize_stream, and Deserialize reads them
 * back after unserialize_stream.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50200004 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_page_now = m_field_list[0];
			field_page_now.field_type = 1ul;
			field_page_now.int32_value = 0;
			page_now = 0;

			ProtoField field_total_pages = m_field_list[1];
			field_total_pages.field_type = 1ul;
			field_total_pages.int32_value = 0;
			total_pages = 0;

			ProtoField field_apply_list = m_field_list[2];
			field_apply_list.field_type = 108ul;
			field_apply_list.field_type_name = "ProtoFactionApply";
			if (apply_list != null && apply_list.Count > 0)
			{
				for (int i = 0; i < apply_list.Count; ++i)
				{
					// Each entry is disposed before the list is cleared, so pooled objects from
					// the last use are handed back.
					apply_list[i].Dispose();
				}
				apply_list.Clear();
			}
			if (null == field_apply_list.object_value)
				field_apply_list.object_value = apply_list;
			else
				(field_apply_list.object_value as System.Collections.IList).Clear();
		}

		public Proto50200004()
		{
			m_field_size = 3;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50200004", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = page_now;
			m_field_list[1].int32_value = total_pages;
			m_field_list[2].object_value = apply_list;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Resetting first means an untouched numeric slot reads back as 0, not as a value left
			// from an earlier use of this pooled instance.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			page_now = field.int32_value;

			field = m_field_list[1];
			total_pages = field.int32_value;

			field = m_field_list[2];
			System.Collections.IList old_apply_list = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_apply_list != null)
			{
				for (int i = 0; i < old_apply_list.Count; ++i)
				{
					// An entry that is not a ProtoFactionApply is added as null by the as cast.
					apply_list.Add(old_apply_list[i] as ProtoFactionApply);
				}
				old_apply_list.Clear();
			}
		}

		public Int32 page_now;
		public Int32 total_pages;
		public List<ProtoFactionApply> apply_list = new List<ProtoFactionApply>();
	}
}
