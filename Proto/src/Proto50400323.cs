/*
 * Holds one nested ProtoFECarItem, taken from and returned to ProtoFactory, in slot 0 of
 * m_field_list. reset clears the existing item in place or creates one, and Serialize links it to
 * the slot. Deserialize adopts the object unserialize_stream left there.
 */
using System;

namespace Proto
{
	public class Proto50400323 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_item_set = m_field_list[0];
			field_item_set.field_type = 8ul;
			field_item_set.field_type_name = "ProtoFECarItem";
			if (null != item_set)
				item_set.reset();
			else
				item_set = ProtoFactory.Instance().create_instance("ProtoFECarItem") as ProtoFECarItem;

			field_item_set.object_value = item_set;
		}

		public Proto50400323()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50400323", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = item_set;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			// The old item is disposed only when the stream produced a different object. If
			// object_value is not a ProtoFECarItem, item_set becomes null, and the next reset
			// creates a new one.
			if (item_set != null && item_set != field.object_value)
			{
				item_set.Dispose();
			}
			item_set = field.object_value as ProtoFECarItem;
			field.object_value = null;
		}

		public ProtoFECarItem item_set = ProtoFactory.Instance().create_instance("ProtoFECarItem") as ProtoFECarItem;
	}
}
