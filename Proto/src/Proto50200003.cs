/*
 * Transfers a list of strings through slot 0 of m_field_list. reset empties log_list, and
 * Serialize links it to the slot before writing. Deserialize copies the list left by
 * unserialize_stream into log_list, then clears and detaches that list.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50200003 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_log_list = m_field_list[0];
			field_log_list.field_type = 103ul;
			log_list.Clear();
			if (null == field_log_list.object_value)
				field_log_list.object_value = log_list;
			else
				(field_log_list.object_value as System.Collections.IList).Clear();
		}

		public Proto50200003()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50200003", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = log_list;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			System.Collections.IList old_log_list = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_log_list != null)
			{
				for (int i = 0; i < old_log_list.Count; ++i)
				{
					// The cast throws for a non-string entry, while a null entry is added as null.
					log_list.Add((string)old_log_list[i]);
				}
				old_log_list.Clear();
			}
		}

		public List<string> log_list = new List<string>();
	}
}
