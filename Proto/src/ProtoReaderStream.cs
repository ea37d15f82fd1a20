using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Proto
{
	/// <summary>
	/// Reads what ProtoWriterStream writes. Past the end of the bytes every read gives zero, so a
	/// short or empty body leaves the remaining fields at zero, empty or absent.
	/// </summary>
	public class ProtoReaderStream
	{
		private readonly byte[] bytes;
		private int position;

		public ProtoReaderStream(byte[] bytes)
		{
			this.bytes = bytes ?? new byte[0];
		}

		/// <summary>
		/// A list always arrives as a new list in object_value, never inside the message's own one.
		/// </summary>
		public void read_field(ProtoField field)
		{
			if (field.field_type > 100)
			{
				ulong type = field.field_type - 100;
				IList list = type == 1 ? new List<int>() : type == 2 ? new List<long>() : type == 3 ? new List<string>() : (IList)new List<object>();
				for (int count = read_uint16(); count > 0; --count)
					list.Add(read_value(type, field.field_type_name));
				field.object_value = list;
			}
			else if (field.field_type == 1)
				field.int32_value = (int)read_value(1, null);
			else if (field.field_type == 2)
				field.int64_value = (long)read_value(2, null);
			else if (field.field_type == 3)
				field.string_value = (string)read_value(3, null);
			else
				field.object_value = read_value(field.field_type, field.field_type_name);
		}

		private object read_value(ulong type, string name)
		{
			switch (type)
			{
			case 1:
				return BinaryPrimitives.ReadInt32BigEndian(take(4));
			case 2:
				return BinaryPrimitives.ReadInt64BigEndian(take(8));
			case 3:
				return Encoding.UTF8.GetString(take(read_uint16()));
			default:
				if (take(1)[0] == 0)
					return null;
				ProtoMessage message = ProtoFactory.Instance().create_instance(name) as ProtoMessage;
				message.Deserialize(this);
				return message;
			}
		}

		private int read_uint16()
		{
			ReadOnlySpan<byte> b = take(2);
			return (b[0] << 8) | b[1];
		}

		private ReadOnlySpan<byte> take(int count)
		{
			byte[] result = new byte[count];
			int available = Math.Max(0, Math.Min(count, bytes.Length - position));
			Array.Copy(bytes, position, result, 0, available);
			position += available;
			return result;
		}
	}
}
