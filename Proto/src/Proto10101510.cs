/*
 * Carries one long, team_id, in field slot 0, copied into the slot on Serialize and back out on
 * Deserialize; Dispose recycles the instance.
 */
using System;

namespace Proto
{
	public class Proto10101510 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_team_id = m_field_list[0];
			field_team_id.field_type = 2ul;
			field_team_id.int64_value = 0L;
			team_id = 0L;
		}

		public Proto10101510()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10101510", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int64_value = team_id;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Zeroes team_id and its slot first, so nothing from an earlier use survives a read.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			team_id = field.int64_value;
		}

		public long team_id;
	}
}
