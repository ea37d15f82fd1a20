/*
 * Carries a 64-bit role id, a name and four integers through six positional slots. Serialize
 * copies them in and writes the slots in index order, and Deserialize resets, reads the slots back
 * in the same order and copies them out.
 */
using System;

namespace Proto
{
	public class ProtoFactionMember : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_role_id = m_field_list[0];
			// Code 2 means 8 big-endian bytes, so role_id keeps its full long range.
			field_role_id.field_type = 2ul;
			field_role_id.int64_value = 0L;
			role_id = 0L;

			ProtoField field_name = m_field_list[1];
			field_name.field_type = 3ul;
			field_name.string_value = "";
			name = "";

			ProtoField field_lvl = m_field_list[2];
			field_lvl.field_type = 1ul;
			field_lvl.int32_value = 0;
			lvl = 0;

			ProtoField field_post = m_field_list[3];
			field_post.field_type = 1ul;
			field_post.int32_value = 0;
			post = 0;

			ProtoField field_fighting = m_field_list[4];
			field_fighting.field_type = 1ul;
			field_fighting.int32_value = 0;
			fighting = 0;

			ProtoField field_online = m_field_list[5];
			field_online.field_type = 1ul;
			field_online.int32_value = 0;
			online = 0;
		}

		public ProtoFactionMember()
		{
			m_field_size = 6;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoFactionMember", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			// The slot indexes fix the wire order; with name "ab" the reader consumes 8 + 2 + 2 +
			// 4 × 4 = 28 bytes.
			m_field_list[0].int64_value = role_id;
			m_field_list[1].string_value = name;
			m_field_list[2].int32_value = lvl;
			m_field_list[3].int32_value = post;
			m_field_list[4].int32_value = fighting;
			m_field_list[5].int32_value = online;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Resetting before reading restores the type codes that read_field relies on; if the
			// body ends early, the remaining fields come out as 0 or empty.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			role_id = field.int64_value;

			field = m_field_list[1];
			name = field.string_value;

			field = m_field_list[2];
			lvl = field.int32_value;

			field = m_field_list[3];
			post = field.int32_value;

			field = m_field_list[4];
			fighting = field.int32_value;

			field = m_field_list[5];
			online = field.int32_value;
		}

		public long role_id;
		public string name;
		public Int32 lvl;
		public Int32 post;
		public Int32 fighting;
		public Int32 online;
	}
}
