/*
 * Carries one string, intro, in field slot 0: Serialize copies the reference into string_value
 * before writing, and Deserialize copies it back after reading.
 */
using System;

namespace Proto
{
	public class Proto10200009 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_intro = m_field_list[0];
			field_intro.field_type = 3ul;
			field_intro.string_value = "";
			intro = "";
		}

		public Proto10200009()
		{
			m_field_size = 1;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10200009", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].string_value = intro;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Runs first so a reused instance cannot keep the intro it held before.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			intro = field.string_value;
		}

		public string intro;
	}
}
