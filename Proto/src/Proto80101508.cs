/*
 * Carries two team headers, two lists of team members and a tick count as one message. Serialize
 * points the five positional slots at the live objects and writes them in slot order. Deserialize
 * resets, lets the reader fill the slots with freshly created or pooled objects, then moves those
 * into the public fields and empties the slots. reset returns every listed ProtoTeamer to the
 * factory pool but keeps the two ProtoPairTeam objects and only clears them.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto80101508 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			// Code 8 makes the reader expect a presence byte and then a nested message created
			// through the factory under field_type_name, so that name must be the exact class
			// name.
			ProtoField field_self_team = m_field_list[0];
			field_self_team.field_type = 8ul;
			field_self_team.field_type_name = "ProtoPairTeam";
			// When reset is called from the constructor, the field initializers have already
			// created self_team, so it is reset in place. The create branch covers a null left by
			// Deserialize when the presence byte was zero or the body ended early.
			if (null != self_team)
				self_team.reset();
			else
				self_team = ProtoFactory.Instance().create_instance("ProtoPairTeam") as ProtoPairTeam;

			field_self_team.object_value = self_team;

			ProtoField field_attack_team = m_field_list[1];
			field_attack_team.field_type = 8ul;
			field_attack_team.field_type_name = "ProtoPairTeam";
			if (null != attack_team)
				attack_team.reset();
			else
				attack_team = ProtoFactory.Instance().create_instance("ProtoPairTeam") as ProtoPairTeam;

			field_attack_team.object_value = attack_team;

			ProtoField field_self_teamer_list = m_field_list[2];
			field_self_teamer_list.field_type = 108ul;
			field_self_teamer_list.field_type_name = "ProtoTeamer";
			// Disposing each member hands it back to the ProtoTeamer pool, where recycle_instance
			// resets it; the list itself stays and is only emptied.
			if (self_teamer_list != null && self_teamer_list.Count > 0)
			{
				for (int i = 0; i < self_teamer_list.Count; ++i)
				{
					self_teamer_list[i].Dispose();
				}
				self_teamer_list.Clear();
			}
			// After Deserialize the slot is null and gets bound to the message's own list; after
			// Serialize it already holds that list, which the Clear below empties again.
			if (null == field_self_teamer_list.object_value)
				field_self_teamer_list.object_value = self_teamer_list;
			else
				(field_self_teamer_list.object_value as System.Collections.IList).Clear();

			ProtoField field_attack_teamer_list = m_field_list[3];
			field_attack_teamer_list.field_type = 108ul;
			field_attack_teamer_list.field_type_name = "ProtoTeamer";
			if (attack_teamer_list != null && attack_teamer_list.Count > 0)
			{
				for (int i = 0; i < attack_teamer_list.Count; ++i)
				{
					attack_teamer_list[i].Dispose();
				}
				attack_teamer_list.Clear();
			}
			if (null == field_attack_teamer_list.object_value)
				field_attack_teamer_list.object_value = attack_teamer_list;
			else
				(field_attack_teamer_list.object_value as System.Collections.IList).Clear();

			// The tick is an int32 slot, read as 4 big-endian bytes.
			ProtoField field_left_tick = m_field_list[4];
			field_left_tick.field_type = 1ul;
			field_left_tick.int32_value = 0;
			left_tick = 0;
		}

		public Proto80101508()
		{
			// m_field_size must be set before init_fields, which allocates that many slots, and
			// reset must come after it because it indexes slots 0 to 4.
			m_field_size = 5;
			init_fields();
			reset();
		}

		/// <summary>
		/// The instance is reset and pushed onto the pool under this name, so any later
		/// create_instance of that name may return it; callers must stop using it after this call.
		/// </summary>
		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto80101508", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// The slots are pointed at the live objects rather than at copies, and the slot order
			// here is the wire order the reader follows.
			m_field_list[0].object_value = self_team;
			m_field_list[1].object_value = attack_team;
			m_field_list[2].object_value = self_teamer_list;
			m_field_list[3].object_value = attack_teamer_list;
			m_field_list[4].int32_value = left_tick;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			// The reader built a new team object for this slot, so the one reset kept is recycled
			// unless it is the same object.
			if (self_team != null && self_team != field.object_value)
			{
				self_team.Dispose();
			}
			self_team = field.object_value as ProtoPairTeam;
			// Clearing the slot leaves the public field as the only holder of the decoded object.
			field.object_value = null;

			field = m_field_list[1];
			if (attack_team != null && attack_team != field.object_value)
			{
				attack_team.Dispose();
			}
			attack_team = field.object_value as ProtoPairTeam;
			field.object_value = null;

			field = m_field_list[2];
			// The reader delivers a new list here, and a count prefix of 00 02 yields two entries.
			// Those entries are moved into self_teamer_list, which reset has already emptied.
			System.Collections.IList old_self_teamer_list = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_self_teamer_list != null)
			{
				for (int i = 0; i < old_self_teamer_list.Count; ++i)
				{
					self_teamer_list.Add(old_self_teamer_list[i] as ProtoTeamer);
				}
				// Emptying the temporary list leaves each member referenced only by
				// self_teamer_list.
				old_self_teamer_list.Clear();
			}

			field = m_field_list[3];
			System.Collections.IList old_attack_teamer_list = field.object_value as System.Collections.IList;
			field.object_value = null;
			if (old_attack_teamer_list != null)
			{
				for (int i = 0; i < old_attack_teamer_list.Count; ++i)
				{
					attack_teamer_list.Add(old_attack_teamer_list[i] as ProtoTeamer);
				}
				old_attack_teamer_list.Clear();
			}

			field = m_field_list[4];
			// The tick came from 4 big-endian bytes; a body that ends early gives 0.
			left_tick = field.int32_value;
		}

		public ProtoPairTeam self_team = ProtoFactory.Instance().create_instance("ProtoPairTeam") as ProtoPairTeam;
		public ProtoPairTeam attack_team = ProtoFactory.Instance().create_instance("ProtoPairTeam") as ProtoPairTeam;
		public List<ProtoTeamer> self_teamer_list = new List<ProtoTeamer>();
		public List<ProtoTeamer> attack_teamer_list = new List<ProtoTeamer>();
		public Int32 left_tick;
	}
}
