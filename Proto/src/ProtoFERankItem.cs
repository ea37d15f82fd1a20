/*
 * Carries a rank, a name and a resource count as one message. Serialize copies them into three
 * slots and writes them in order, and Deserialize resets them, reads the slots back in the same
 * order and copies them out.
 */
using System;

namespace Proto
{
	public class ProtoFERankItem : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_item_rank = m_field_list[0];
			field_item_rank.field_type = 1ul;
			field_item_rank.int32_value = 0;
			item_rank = 0;

			ProtoField field_item_name = m_field_list[1];
			field_item_name.field_type = 3ul;
			field_item_name.string_value = "";
			item_name = "";

			ProtoField field_item_resource = m_field_list[2];
			field_item_resource.field_type = 1ul;
			field_item_resource.int32_value = 0;
			item_resource = 0;
		}

		public ProtoFERankItem()
		{
			m_field_size = 3;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("ProtoFERankItem", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int32_value = item_rank;
			m_field_list[1].string_value = item_name;
			m_field_list[2].int32_value = item_resource;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Resetting first restores the slot type codes that read_field switches on and zeroes
			// the fields; past the end of the bytes the reader yields 0 or an empty string.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			item_rank = field.int32_value;

			field = m_field_list[1];
			item_name = field.string_value;

			field = m_field_list[2];
			item_resource = field.int32_value;
		}

		public Int32 item_rank;
		public string item_name;
		public Int32 item_resource;
	}
}
