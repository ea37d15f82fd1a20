// Stand-in: the player's character lies outside these screens.
namespace AssemblyCSharp
{
	/// <summary>
	/// Stand-in for the player's own character, which lies outside these screens: it holds whether
	/// the character is dead.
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
