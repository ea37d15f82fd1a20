namespace Proto
{
	/// <summary>
	/// Base of every message. A subclass sets m_field_size, calls init_fields, and copies its
	/// public fields to and from m_field_list around serialize_stream and unserialize_stream.
	/// </summary>
	public abstract class ProtoMessage
	{
		protected int m_field_size;
		protected ProtoField[] m_field_list;

		protected void init_fields()
		{
			m_field_list = new ProtoField[m_field_size];
			for (int i = 0; i < m_field_size; ++i)
				m_field_list[i] = new ProtoField();
		}

		protected void serialize_stream(ProtoWriterStream stream)
		{
			for (int i = 0; i < m_field_size; ++i)
				stream.write_field(m_field_list[i]);
		}

		protected void unserialize_stream(ProtoReaderStream stream)
		{
			for (int i = 0; i < m_field_size; ++i)
				stream.read_field(m_field_list[i]);
		}

		public abstract void Serialize(ProtoWriterStream stream);

		public abstract void Deserialize(ProtoReaderStream stream);
	}
}
