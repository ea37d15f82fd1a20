/*
 * Message pairing a list of ProtoPairObj with an Int32 left_time, stored in field slots 0 and 1.
 * Serialize points the slots at the public fields and writes them. Deserialize resets, lets the
 * reader fill the slots, then moves the items read into monster. Dispose returns the instance to
 * ProtoFactory's pool under its class name.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto80401511 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_monster = m_field_list[0];
			field_monster.field_type = 108ul;
			field_monster.field_type_name = "ProtoPairObj";
			// Every item held is disposed before the list is emptied, so a reused instance starts
			// with no items.
			if (monster != null && monster.Count > 0)
			{
				for (int i = 0; i < monster.Count; ++i)
				{
					monster[i].Dispose();
				}
				monster.Clear();
			}
			// Deserialize leaves this slot null, so the next reset rebinds it to monster here;
			// otherwise whatever list sits in the slot is emptied.
			if (null == field_monster.object_value)
				field_monster.object_value = monster;
			else
				(field_monster.object_value as System.Collections.IList).Clear();

			ProtoField field_left_time = m_field_list[1];
			field_left_time.field_type = 1ul;
			field_left_time.int32_value = 0;
			left_time = 0;
		}

		public Proto80401511()
		{
			m_field_size = 2;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto80401511", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// The slot is reassigned on every call because Deserialize leaves it null.
			m_field_list[0].object_value = monster;

			m_field_list[1].int32_value = left_time;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			// Items the reader left in the slot are appended to monster, each cast to
			// ProtoPairObj, so a non-matching item becomes null. The reader's list is then
			// cleared, and the slot is nulled so only monster refers to the items.
			System.Collections.IList old_monster = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_monster != null)
			{
				for (int i = 0; i < old_monster.Count; ++i)
				{
					monster.Add(old_monster[i] as ProtoPairObj);
				}
				old_monster.Clear();
			}

			field = m_field_list[1];
			left_time = field.int32_value;
		}

		public List<ProtoPairObj> monster = new List<ProtoPairObj>();

		public Int32 left_time;
	}
}
