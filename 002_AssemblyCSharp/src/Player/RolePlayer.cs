namespace AssemblyCSharp
{
	/// <summary>
	/// The player's own character.
	/// </summary>
	public class RolePlayer
	{
		private static RolePlayer instance;

		public bool isDead;

		public static RolePlayer getInstance()
		{
			if (instance == null)
				instance = new RolePlayer();
			return instance;
		}
	}
}
