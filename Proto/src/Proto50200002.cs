/*
 * Carries a list of ProtoFactionMember entries in slot 0 of m_field_list for a pooled message.
 * reset disposes and clears the members, and Serialize links member_list to the slot. Deserialize
 * copies the list read by unserialize_stream into member_list and detaches it from the slot.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50200002 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_member_list = m_field_list[0];
			field_member_list.field_type = 108ul;
			field_member_list.field_type_name = "ProtoFactionMember";
			if (member_list != null && member_list.Count > 0)
			{
				for (int i = 0; i < member_list.Count; ++i)
				{
					// Disposing each member before Clear sends pooled objects from the last use
					// back to the factory.
					member_list[i].Dispose();
				}
				member_list.Clear();
			}
			if (null == field_member_list.object_value)
				field_member_list.object_value = member_list;
			else
				(field_member_list.object_value as System.Collections.IList).Clear();
		}

		public Proto50200002()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50200002", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = member_list;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			System.Collections.IList old_member_list = field.object_value as System.Collections.IList;
			// object_value is cleared so the next reset links member_list to the slot again.
			field.object_value = null;
			if (old_member_list != null)
			{
				for (int i = 0; i < old_member_list.Count; ++i)
				{
					// Entries of another type become null through the as cast.
					member_list.Add(old_member_list[i] as ProtoFactionMember);
				}
				old_member_list.Clear();
			}
		}

		public List<ProtoFactionMember> member_list = new List<ProtoFactionMember>();
	}
}
