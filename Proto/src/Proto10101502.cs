/*
 * Carries team_icon (Int32, slot 0) and team_name (string, slot 1): Serialize copies both into
 * their slots before writing, and Deserialize reads them back in the same slot order.
 */
using System;

namespace Proto
{
	public class Proto10101502 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_team_icon = m_field_list[0];
			field_team_icon.field_type = 1ul;
			field_team_icon.int32_value = 0;
			team_icon = 0;

			ProtoField field_team_name = m_field_list[1];
			// Slot 1 gets a different type code from slot 0 and keeps its value in string_value,
			// not int32_value.
			field_team_name.field_type = 3ul;
			field_team_name.string_value = "";
			team_name = "";
		}

		public Proto10101502()
		{
			m_field_size = 2;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10101502", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = team_icon;
			m_field_list[1].string_value = team_name;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			team_icon = field.int32_value;

			field = m_field_list[1];
			team_name = field.string_value;
		}

		public Int32 team_icon;
		public string team_name;
	}
}
