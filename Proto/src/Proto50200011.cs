/*
 * Wraps a list of ProtoFactionItem entries as the only field of a pooled message, slot 0 of
 * m_field_list. reset disposes and clears faction_list and links it to the slot, and Serialize
 * relinks it before writing. Deserialize copies the entries unserialize_stream left in the slot
 * into faction_list.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50200011 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_faction_list = m_field_list[0];
			field_faction_list.field_type = 108ul;
			field_faction_list.field_type_name = "ProtoFactionItem";
			if (faction_list != null && faction_list.Count > 0)
			{
				for (int i = 0; i < faction_list.Count; ++i)
				{
					// Entries are disposed and then cleared, so their pooled objects are returned
					// before the list is reused.
					faction_list[i].Dispose();
				}
				faction_list.Clear();
			}
			if (null == field_faction_list.object_value)
				field_faction_list.object_value = faction_list;
			else
				(field_faction_list.object_value as System.Collections.IList).Clear();
		}

		public Proto50200011()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50200011", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = faction_list;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			System.Collections.IList old_faction_list = field.object_value as System.Collections.IList;
			// Clearing object_value makes the next reset link faction_list to the slot again.
			field.object_value = null;
			if (old_faction_list != null)
			{
				for (int i = 0; i < old_faction_list.Count; ++i)
				{
					// An entry of another type is stored as null because of the as cast.
					faction_list.Add(old_faction_list[i] as ProtoFactionItem);
				}
				old_faction_list.Clear();
			}
		}

		public List<ProtoFactionItem> faction_list = new List<ProtoFactionItem>();
	}
}
