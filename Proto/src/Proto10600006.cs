/*
 * Carries three strings (role_name, mail_title, mail_content) in slots 0 to 2 and four Int32
 * amounts (gold, coupon, copper, bind_copper) in slots 3 to 6; Serialize copies all seven into
 * their slots before serialize_stream, and Deserialize resets, reads, and copies them back in the
 * same order.
 */
using System;

namespace Proto
{
	public class Proto10600006 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			ProtoField field_role_name = m_field_list[0];
			field_role_name.field_type = 3ul;
			field_role_name.string_value = "";
			role_name = "";

			ProtoField field_mail_title = m_field_list[1];
			field_mail_title.field_type = 3ul;
			field_mail_title.string_value = "";
			mail_title = "";

			ProtoField field_mail_content = m_field_list[2];
			field_mail_content.field_type = 3ul;
			field_mail_content.string_value = "";
			mail_content = "";

			// From slot 3 on, the type code and the value slot change from the string form to
			// int32_value.
			ProtoField field_gold = m_field_list[3];
			field_gold.field_type = 1ul;
			field_gold.int32_value = 0;
			gold = 0;

			ProtoField field_coupon = m_field_list[4];
			field_coupon.field_type = 1ul;
			field_coupon.int32_value = 0;
			coupon = 0;

			ProtoField field_copper = m_field_list[5];
			field_copper.field_type = 1ul;
			field_copper.int32_value = 0;
			copper = 0;

			ProtoField field_bind_copper = m_field_list[6];
			field_bind_copper.field_type = 1ul;
			field_bind_copper.int32_value = 0;
			bind_copper = 0;
		}

		public Proto10600006()
		{
			// Seven slots, indices 0 to 6, match the indices that reset, Serialize and Deserialize
			// use.
			m_field_size = 7;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto10600006", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].string_value = role_name;
			m_field_list[1].string_value = mail_title;
			m_field_list[2].string_value = mail_content;
			m_field_list[3].int32_value = gold;
			m_field_list[4].int32_value = coupon;
			m_field_list[5].int32_value = copper;
			m_field_list[6].int32_value = bind_copper;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Without this reset, a reused instance whose stream left a slot untouched would keep
			// the previous message's text or amounts.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			role_name = field.string_value;

			field = m_field_list[1];
			mail_title = field.string_value;

			field = m_field_list[2];
			mail_content = field.string_value;

			field = m_field_list[3];
			gold = field.int32_value;

			field = m_field_list[4];
			coupon = field.int32_value;

			field = m_field_list[5];
			copper = field.int32_value;

			field = m_field_list[6];
			bind_copper = field.int32_value;
		}

		public string role_name;
		public string mail_title;
		public string mail_content;
		public Int32 gold;
		public Int32 coupon;
		public Int32 copper;
		public Int32 bind_copper;
	}
}
