/*
 * Keeps a list of ProtoWorthRanker entries as the only field of a pooled message, in slot 0 of
 * m_field_list. reset disposes old entries and links the slot to ranker_list, and Serialize
 * relinks the list before writing. Deserialize moves whatever list unserialize_stream left in the
 * slot into ranker_list, and Dispose hands the message back to ProtoFactory under its class name.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50101521 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_ranker_list = m_field_list[0];
			field_ranker_list.field_type = 108ul;
			field_ranker_list.field_type_name = "ProtoWorthRanker";
			if (ranker_list != null && ranker_list.Count > 0)
			{
				for (int i = 0; i < ranker_list.Count; ++i)
				{
					// Entries are disposed before Clear, so ranker objects from an earlier use are
					// handed back rather than just dropped.
					ranker_list[i].Dispose();
				}
				ranker_list.Clear();
			}
			if (null == field_ranker_list.object_value)
				field_ranker_list.object_value = ranker_list;
			else
				(field_ranker_list.object_value as System.Collections.IList).Clear();
		}

		public Proto50101521()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50101521", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = ranker_list;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			System.Collections.IList old_ranker_list = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_ranker_list != null)
			{
				for (int i = 0; i < old_ranker_list.Count; ++i)
				{
					// The as cast turns an entry of another type into a null element instead of
					// throwing.
					ranker_list.Add(old_ranker_list[i] as ProtoWorthRanker);
				}
				old_ranker_list.Clear();
			}
		}

		public List<ProtoWorthRanker> ranker_list = new List<ProtoWorthRanker>();
	}
}
