/*
 * Moves a list of ProtoMailInfo entries through slot 0 of m_field_list. reset disposes the old
 * entries and links mail_list to the slot, and Serialize relinks it before writing. Deserialize
 * copies the list unserialize_stream left in the slot into mail_list.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50600001 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_mail_list = m_field_list[0];
			field_mail_list.field_type = 108ul;
			field_mail_list.field_type_name = "ProtoMailInfo";
			if (mail_list != null && mail_list.Count > 0)
			{
				for (int i = 0; i < mail_list.Count; ++i)
				{
					// Each ProtoMailInfo is disposed before Clear so that its pooled object is
					// returned.
					mail_list[i].Dispose();
				}
				mail_list.Clear();
			}
			if (null == field_mail_list.object_value)
				field_mail_list.object_value = mail_list;
			else
				(field_mail_list.object_value as System.Collections.IList).Clear();
		}

		public Proto50600001()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50600001", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = mail_list;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			System.Collections.IList old_mail_list = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_mail_list != null)
			{
				for (int i = 0; i < old_mail_list.Count; ++i)
				{
					// An entry of another type is added as null by the as cast.
					mail_list.Add(old_mail_list[i] as ProtoMailInfo);
				}
				old_mail_list.Clear();
			}
		}

		public List<ProtoMailInfo> mail_list = new List<ProtoMailInfo>();
	}
}
