/*
 * Carries a list of longs, ids, whose slot 0 holds a list in object_value: Serialize points the
 * slot at ids, and Deserialize copies whatever list unserialize_stream leaves there into ids.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto10200005 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_ids = m_field_list[0];
			field_ids.field_type = 102ul;
			ids.Clear();
			// The first reset binds the slot to ids; later resets clear whichever list the slot
			// already holds.
			if (null == field_ids.object_value)
				field_ids.object_value = ids;
			else
				(field_ids.object_value as System.Collections.IList).Clear();
		}

		public Proto10200005()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10200005", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = ids;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			System.Collections.IList old_ids = field.object_value as System.Collections.IList;
			// Nulling the slot after the copy makes the next reset bind it to ids again.
			field.object_value = null;
			if (old_ids != null)
			{
				for (int i = 0; i < old_ids.Count; ++i)
				{
					ids.Add((long)old_ids[i]);
				}
				old_ids.Clear();
			}
		}

		public List<long> ids = new List<long>();
	}
}
