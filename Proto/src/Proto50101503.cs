/*
 * Carries one list of ProtoPairTeam objects in slot 0 of m_field_list, which Serialize passes by
 * reference to serialize_stream. Deserialize resets, decodes, then moves the decoded items into
 * team_list and detaches the decoded list from the slot.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
	public class Proto50101503 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_team_list = m_field_list[0];
			field_team_list.field_type = 108ul;
			field_team_list.field_type_name = "ProtoPairTeam";
			// reset disposes every held team before clearing, so team objects from team_list
			// should not be kept across a reset.
			if (team_list != null && team_list.Count > 0)
			{
				for (int i = 0; i < team_list.Count; ++i)
				{
					team_list[i].Dispose();
				}
				team_list.Clear();
			}
			if (null == field_team_list.object_value)
				field_team_list.object_value = team_list;
			else
				(field_team_list.object_value as System.Collections.IList).Clear();
		}

		public Proto50101503()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50101503", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = team_list;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			System.Collections.IList old_team_list = field.object_value as System.Collections.IList;
			// Nulling the slot makes the next reset bind it to team_list again.
			field.object_value = null;
			if (old_team_list != null)
			{
				for (int i = 0; i < old_team_list.Count; ++i)
				{
					team_list.Add(old_team_list[i] as ProtoPairTeam);
				}
				old_team_list.Clear();
			}
		}

		public List<ProtoPairTeam> team_list = new List<ProtoPairTeam>();
	}
}
