/*
 * Carries one long, target_id, through field slot 0: Serialize copies it into the slot before
 * writing, Deserialize resets, reads and copies it back, and Dispose recycles the instance.
 */
using System;

namespace Proto
{
	public class Proto10101507 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_target_id = m_field_list[0];
			field_target_id.field_type = 2ul;
			field_target_id.int64_value = 0L;
			target_id = 0L;
		}

		public Proto10101507()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10101507", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int64_value = target_id;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Resetting first keeps a reused instance from carrying over the target_id it held
			// before.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			target_id = field.int64_value;
		}

		public long target_id;
	}
}
