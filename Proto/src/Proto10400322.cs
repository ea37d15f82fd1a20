/*
 * Carries one Int32, page, in field slot 0: Serialize copies it in before writing, Deserialize
 * resets, reads and copies it back, and Dispose recycles the instance.
 */
using System;

namespace Proto
{
	public class Proto10400322 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_page = m_field_list[0];
			field_page.field_type = 1ul;
			field_page.int32_value = 0;
			page = 0;
		}

		public Proto10400322()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10400322", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// For example, page = 2 sets slot 0's int32_value to 2 before serialize_stream.
			m_field_list[0].int32_value = page;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			page = field.int32_value;
		}

		public Int32 page;
	}
}
