/*
 * Moves one Int32, state, between the public field and slot 0 of m_field_list: Serialize copies it
 * in and Deserialize reads it out.
 */
using System;

namespace Proto
{
	public class Proto50200010 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_state = m_field_list[0];
			field_state.field_type = 1ul;
			field_state.int32_value = 0;
			state = 0;
		}

		public Proto50200010()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50200010", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = state;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Zeroing first keeps a value from an earlier use of the pooled instance out of state.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			state = field.int32_value;
		}

		public Int32 state;
	}
}
