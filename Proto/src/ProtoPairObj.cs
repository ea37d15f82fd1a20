/*
 * Carries a key and a value, both 32-bit integers, through two slots that are written and read in
 * that order, so the reader consumes 8 bytes per pair.
 */
using System;

namespace Proto
{
	public class ProtoPairObj : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_key = m_field_list[0];
			field_key.field_type = 1ul;
			field_key.int32_value = 0;
			key = 0;

			ProtoField field_value = m_field_list[1];
			field_value.field_type = 1ul;
			field_value.int32_value = 0;
			value = 0;
		}

		public ProtoPairObj()
		{
			m_field_size = 2;
			init_fields();
			reset();
		}

		/// <summary>
		/// Dispose resets the pair and pushes it onto the ProtoPairObj pool, so the caller must not
		/// keep using it.
		/// </summary>
		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoPairObj", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = key;
			m_field_list[1].int32_value = value;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			key = field.int32_value;

			field = m_field_list[1];
			value = field.int32_value;
		}

		public Int32 key;
		public Int32 value;
	}
}
