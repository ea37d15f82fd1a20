/*
 * Carries one list of ProtoTeamApply objects in slot 0 of m_field_list. reset disposes and clears
 * the held items and binds the slot to apply_list when the slot is null. Serialize points the slot
 * at apply_list and encodes; Deserialize resets, decodes and copies the decoded items into
 * apply_list.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50101505 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_apply_list = m_field_list[0];
			field_apply_list.field_type = 108ul;
			field_apply_list.field_type_name = "ProtoTeamApply";
			if (apply_list != null && apply_list.Count > 0)
			{
				for (int i = 0; i < apply_list.Count; ++i)
				{
					apply_list[i].Dispose();
				}
				apply_list.Clear();
			}
			// If the slot already holds a list, that list is emptied rather than replaced.
			if (null == field_apply_list.object_value)
				field_apply_list.object_value = apply_list;
			else
				(field_apply_list.object_value as System.Collections.IList).Clear();
		}

		public Proto50101505()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50101505", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = apply_list;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			System.Collections.IList old_apply_list = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_apply_list != null)
			{
				for (int i = 0; i < old_apply_list.Count; ++i)
				{
					// An element that is not a ProtoTeamApply is added as null by the as cast.
					apply_list.Add(old_apply_list[i] as ProtoTeamApply);
				}
				old_apply_list.Clear();
			}
		}

		public List<ProtoTeamApply> apply_list = new List<ProtoTeamApply>();
	}
}
