using System;

namespace Proto
{
	public class Proto81403203 : ProtoMessage, System.IDisposable, IObjectInPool
	{
		public void reset()
		{
			// Code 8 marks a single nested object of the named type.
			ProtoField field_illusion_select = m_field_list[0];
			field_illusion_select.field_type = 8ul;
			field_illusion_select.field_type_name = "SpoorIllusionInfo";
			// Reuses the existing nested instance instead of taking a new one from the factory on
			// every reset.
			if (null != illusion_select)
				illusion_select.reset();
			else
				illusion_select = ProtoFactory.Instance().create_instance("SpoorIllusionInfo") as SpoorIllusionInfo;

			field_illusion_select.object_value = illusion_select;

			ProtoField field_spoor_id = m_field_list[1];
			field_spoor_id.field_type = 1ul;
			field_spoor_id.int32_value = 0;
			spoor_id = 0;
		}

		public Proto81403203()
		{
			m_field_size = 2;
			init_fields();
			reset();
		}

		public void Dispose()
		{
			ProtoFactory.Instance().recycle_instance("Proto81403203", this);
		}

		public override void Serialize(ProtoWriterStream stream)
		{
			m_field_list[0].object_value = illusion_select;
			m_field_list[1].int32_value = spoor_id;

			serialize_stream(stream);
		}

		public override void Deserialize(ProtoReaderStream stream)
		{
			reset();
			unserialize_stream(stream);
			ProtoField field;

			// Replaces the instance that reset bound with the one that was read, disposing the old
			// one only when the reader put another in the slot. The slot is cleared so only
			// illusion_select refers to it. If the slot holds no SpoorIllusionInfo, the cast gives
			// null, and the next reset creates a fresh one.
			field = m_field_list[0];
            if (illusion_select != null && illusion_select != field.object_value)
            {
                illusion_select.Dispose();
            }
            
			illusion_select = field.object_value as SpoorIllusionInfo;
			field.object_value = null;

			field = m_field_list[1];
			spoor_id = field.int32_value;
		}

		public Int32 spoor_id;

		public SpoorIllusionInfo illusion_select = ProtoFactory.Instance().create_instance("SpoorIllusionInfo") as SpoorIllusionInfo;
	}
}
