/*
 * Carries a list of ProtoMilitaryExploit objects in slot 0 and an int32 is_knockout value in slot
 * 1 of m_field_list. Serialize hands the list to its slot by reference and copies is_knockout
 * before serialize_stream. Deserialize resets both, decodes, moves the decoded items into
 * military_exploits_list and reads is_knockout back.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50101520 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_military_exploits_list = m_field_list[0];
			field_military_exploits_list.field_type = 108ul;
			field_military_exploits_list.field_type_name = "ProtoMilitaryExploit";
			// Each exploit is disposed before the list is cleared, so items taken from
			// military_exploits_list earlier should not be used after a reset.
			if (military_exploits_list != null && military_exploits_list.Count > 0)
			{
				for (int i = 0; i < military_exploits_list.Count; ++i)
				{
					military_exploits_list[i].Dispose();
				}
				military_exploits_list.Clear();
			}
			if (null == field_military_exploits_list.object_value)
				field_military_exploits_list.object_value = military_exploits_list;
			else
				(field_military_exploits_list.object_value as System.Collections.IList).Clear();

			ProtoField field_is_knockout = m_field_list[1];
			field_is_knockout.field_type = 1ul;
			field_is_knockout.int32_value = 0;
			is_knockout = 0;
		}

		public Proto50101520()
		{
			m_field_size = 2;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50101520", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = military_exploits_list;
			m_field_list[1].int32_value = is_knockout;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			System.Collections.IList old_military_exploits_list = field.object_value as System.Collections.IList;
			// Nulling the slot detaches the decoded list, so the next reset binds the slot back to
			// military_exploits_list.
			field.object_value = null;
			if (old_military_exploits_list != null)
			{
				for (int i = 0; i < old_military_exploits_list.Count; ++i)
				{
					military_exploits_list.Add(old_military_exploits_list[i] as ProtoMilitaryExploit);
				}
				old_military_exploits_list.Clear();
			}

			// Slot 1 is read after the list is moved, but the two slots are independent, so their
			// order here does not matter.
			field = m_field_list[1];
			is_knockout = field.int32_value;
		}

		public List<ProtoMilitaryExploit> military_exploits_list = new List<ProtoMilitaryExploit>();
		public Int32 is_knockout;
	}
}
