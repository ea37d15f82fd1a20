namespace AssemblyCSharp
{
	/// <summary>
	/// Something shown on the map: its kind, id, name and map position.
	/// </summary>
	public class UsData
	{
		public int kind;
		public long roleId;
		public string nickname;
		public int px;
		public int py;
	}
}
