/*
 * Carries one long, role_id, in field slot 0, copied into the slot on Serialize and back out on
 * Deserialize.
 */
using System;

namespace Proto
{
	public class Proto10100156 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_role_id = m_field_list[0];
			field_role_id.field_type = 2ul;
			field_role_id.int64_value = 0L;
			role_id = 0L;
		}

		public Proto10100156()
		{
			// m_field_size is set before init_fields, and reset then reads m_field_list[0], so the
			// constructor's order of these three steps matters.
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10100156", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int64_value = role_id;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			role_id = field.int64_value;
		}

		public long role_id;
	}
}
