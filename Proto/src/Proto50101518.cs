/*
 * Carries one list of ProtoBet objects in slot 0 of m_field_list. The slot holds a reference to
 * bet_list rather than a copy: Serialize points it at the list before serialize_stream.
 * Deserialize moves the decoded items from the slot's list into bet_list and then sets the slot to
 * null.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50101518 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_bet_list = m_field_list[0];
			field_bet_list.field_type = 108ul;
			field_bet_list.field_type_name = "ProtoBet";
			// Old bets are disposed before the list is cleared, so callers must not hold them past
			// a reset.
			if (bet_list != null && bet_list.Count > 0)
			{
				for (int i = 0; i < bet_list.Count; ++i)
				{
					bet_list[i].Dispose();
				}
				bet_list.Clear();
			}
			if (null == field_bet_list.object_value)
				field_bet_list.object_value = bet_list;
			else
				(field_bet_list.object_value as System.Collections.IList).Clear();
		}

		public Proto50101518()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50101518", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = bet_list;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			System.Collections.IList old_bet_list = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_bet_list != null)
			{
				for (int i = 0; i < old_bet_list.Count; ++i)
				{
					bet_list.Add(old_bet_list[i] as ProtoBet);
				}
				old_bet_list.Clear();
			}
		}

		public List<ProtoBet> bet_list = new List<ProtoBet>();
	}
}
