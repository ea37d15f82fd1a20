namespace Proto
{
	/// <summary>
	/// One slot of a message's field list. field_type says which value the streams use: 1 int32,
	/// 2 int64, 3 string, 8 one nested message named by field_type_name, and 100 plus a code for a
	/// list of that type (101 List&lt;int&gt;, 108 a list of nested messages).
	/// </summary>
	public class ProtoField
	{
		public ulong field_type;
		public string field_type_name;
		public int int32_value;
		public long int64_value;
		public string string_value = "";
		public object object_value;
	}
}
