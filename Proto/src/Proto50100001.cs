/*
 * Maps seven scalar values between public fields and the ProtoField slots of m_field_list that the
 * ProtoMessage base encodes. Serialize copies the fields into slots 0 to 6 and then calls
 * serialize_stream. Deserialize resets, calls unserialize_stream and copies the slots back, so all
 * three methods must use the same index order.
 */
using System;

namespace Proto
{
	public class Proto50100001 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		/// <summary>
		/// Type codes pair 1 with int32_value, 2 with int64_value and 3 with string_value. Each
		/// slot and its public field go back to 0 or an empty string.
		/// </summary>
		public void reset()
		{
			ProtoField field_role_id = m_field_list[0];
			field_role_id.field_type = 2ul;
			field_role_id.int64_value = 0L;
			role_id = 0L;

			ProtoField field_nickname = m_field_list[1];
			field_nickname.field_type = 3ul;
			field_nickname.string_value = "";
			nickname = "";

			ProtoField field_scene_id = m_field_list[2];
			field_scene_id.field_type = 1ul;
			field_scene_id.int32_value = 0;
			scene_id = 0;

			ProtoField field_vip_type = m_field_list[3];
			field_vip_type.field_type = 1ul;
			field_vip_type.int32_value = 0;
			vip_type = 0;

			ProtoField field_copper = m_field_list[4];
			field_copper.field_type = 2ul;
			field_copper.int64_value = 0L;
			copper = 0L;

			ProtoField field_bind_copper = m_field_list[5];
			field_bind_copper.field_type = 2ul;
			field_bind_copper.int64_value = 0L;
			bind_copper = 0L;

			ProtoField field_faction_name = m_field_list[6];
			field_faction_name.field_type = 3ul;
			field_faction_name.string_value = "";
			faction_name = "";
		}

		public Proto50100001()
		{
			// reset reads slots 0 to 6, so the slot count is set and init_fields runs before it.
			m_field_size = 7;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto50100001", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].int64_value = role_id;
			m_field_list[1].string_value = nickname;
			m_field_list[2].int32_value = scene_id;
			m_field_list[3].int32_value = vip_type;
			m_field_list[4].int64_value = copper;
			m_field_list[5].int64_value = bind_copper;
			m_field_list[6].string_value = faction_name;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			// Resetting first means a slot the stream leaves untouched reads back as its default,
			// not as a value from the previous message.
			reset();
			unserialize_stream(stream);
			ProtoField field;

			field = m_field_list[0];
			role_id = field.int64_value;

			field = m_field_list[1];
			nickname = field.string_value;

			field = m_field_list[2];
			scene_id = field.int32_value;

			field = m_field_list[3];
			vip_type = field.int32_value;

			field = m_field_list[4];
			copper = field.int64_value;

			field = m_field_list[5];
			bind_copper = field.int64_value;

			field = m_field_list[6];
			faction_name = field.string_value;
		}

		public long role_id;
		public string nickname;
		public Int32 scene_id;
		public Int32 vip_type;
		public long copper;
		public long bind_copper;
		public string faction_name;
	}
}
