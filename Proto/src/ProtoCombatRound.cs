/*
 * Carries three 32-bit integers as a message. Serialize copies them into slots 0 to 2 and writes
 * them in that order, and Deserialize resets them to 0, reads the slots back in the same order and
 * copies them out, so a 12-byte body fills all three.
 */
using System;

namespace Proto
{
	public class ProtoCombatRound : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_turns = m_field_list[0];
			field_turns.field_type = 1ul;
			field_turns.int32_value = 0;
			turns = 0;

			ProtoField field_left_result = m_field_list[1];
			field_left_result.field_type = 1ul;
			field_left_result.int32_value = 0;
			left_result = 0;

			ProtoField field_result = m_field_list[2];
			field_result.field_type = 1ul;
			field_result.int32_value = 0;
			result = 0;
		}

		public ProtoCombatRound()
		{
			m_field_size = 3;
			init_fields();
			reset();
		}

		/// <summary>
		/// Dispose resets the instance and pushes it onto the pool keyed by the string here, which
		/// is the key create_instance looks up, so the instance must not be used afterwards.
		/// </summary>
		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoCombatRound", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = turns;
			m_field_list[1].int32_value = left_result;
			m_field_list[2].int32_value = result;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			turns = field.int32_value;

			field = m_field_list[1];
			left_result = field.int32_value;

			field = m_field_list[2];
			result = field.int32_value;
		}

		public Int32 turns;
		public Int32 left_result;
		public Int32 result;
	}
}
