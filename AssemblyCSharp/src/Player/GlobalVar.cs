// Stand-in: the game world that the player walks on lies outside these screens.
using UnityEngine;

namespace AssemblyCSharp
{
	public class GlobalVar
	{
		public static GameWorld gameWorld = new GameWorld();
	}

	/// <summary>
	/// Stand-in for the map the player walks on, which lies outside these screens: it keeps where
	/// the player was last sent.
	/// </summary>
	public class GameWorld
	{
		public Vector2 destination;

		public void moveTo(Vector2 point)
		{
			destination = point;
			Debug.Log("the player walks to " + point.x + "," + point.y);
		}
	}
}
