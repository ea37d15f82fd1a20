using System.Buffers.Binary;
using System.Collections;
using System.IO;
using System.Text;

namespace Proto
{
	/// <summary>
	/// Writes fields big-endian: int32 in 4 bytes, int64 in 8, a string as a 2-byte length then
	/// UTF-8, a nested message as a presence byte then its fields, a list as a 2-byte count then
	/// its items.
	/// </summary>
	public class ProtoWriterStream
	{
		private readonly MemoryStream stream = new MemoryStream();

		public byte[] ToArray()
		{
			return stream.ToArray();
		}

		public void write_field(ProtoField field)
		{
			if (field.field_type > 100)
			{
				IList list = field.object_value as IList;
				int count = list == null ? 0 : list.Count;
				write_uint16(count);
				for (int i = 0; i < count; ++i)
					write_value(field.field_type - 100, list[i]);
			}
			else if (field.field_type == 1)
				write_value(1, field.int32_value);
			else if (field.field_type == 2)
				write_value(2, field.int64_value);
			else if (field.field_type == 3)
				write_value(3, field.string_value);
			else
				write_value(field.field_type, field.object_value);
		}

		private void write_value(ulong type, object value)
		{
			byte[] bytes;
			switch (type)
			{
			case 1:
				bytes = new byte[4];
				BinaryPrimitives.WriteInt32BigEndian(bytes, (int)value);
				break;
			case 2:
				bytes = new byte[8];
				BinaryPrimitives.WriteInt64BigEndian(bytes, (long)value);
				break;
			case 3:
				bytes = Encoding.UTF8.GetBytes((string)value ?? "");
				write_uint16(bytes.Length);
				break;
			default:
				ProtoMessage message = value as ProtoMessage;
				stream.WriteByte((byte)(message == null ? 0 : 1));
				if (message != null)
					message.Serialize(this);
				return;
			}
			stream.Write(bytes, 0, bytes.Length);
		}

		private void write_uint16(int value)
		{
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
		}
	}
}
