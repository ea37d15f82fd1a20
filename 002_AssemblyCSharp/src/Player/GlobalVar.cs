using UnityEngine;

namespace AssemblyCSharp
{
	public class GlobalVar
	{
		public static GameWorld gameWorld = new GameWorld();
	}

	/// <summary>
	/// The map the player walks on. The scene itself lives in the engine; this keeps where the player
	/// was last sent.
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
