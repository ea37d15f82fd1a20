/*
 * Mirrors one list of int values between the public copper list and slot 0 of m_field_list. reset
 * empties both, Serialize links copper to the slot before writing, and Deserialize copies the list
 * unserialize_stream produced into copper.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50101522 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_copper = m_field_list[0];
			field_copper.field_type = 101ul;
			copper.Clear();
			if (null == field_copper.object_value)
				field_copper.object_value = copper;
			else
				(field_copper.object_value as System.Collections.IList).Clear();
		}

		public Proto50101522()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50101522", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = copper;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			System.Collections.IList old_copper = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_copper != null)
			{
				for (int i = 0; i < old_copper.Count; ++i)
				{
					// The unboxing cast throws InvalidCastException for any entry that is not a
					// boxed int.
					copper.Add((int)old_copper[i]);
				}
				old_copper.Clear();
			}
		}

		public List<int> copper = new List<int>();
	}
}
