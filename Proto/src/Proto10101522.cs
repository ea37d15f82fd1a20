/*
 * Carries one Int32, promot_turns, in field slot 0: Serialize copies it into int32_value before
 * writing, and Deserialize resets, reads, and copies it back.
 */
using System;

namespace Proto
{
	public class Proto10101522 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_promot_turns = m_field_list[0];
			field_promot_turns.field_type = 1ul;
			field_promot_turns.int32_value = 0;
			promot_turns = 0;
		}

		public Proto10101522()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10101522", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// For example, promot_turns = 4 sets slot 0's int32_value to 4 just before
			// serialize_stream.
			m_field_list[0].int32_value = promot_turns;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			promot_turns = field.int32_value;
		}

		public Int32 promot_turns;
	}
}
