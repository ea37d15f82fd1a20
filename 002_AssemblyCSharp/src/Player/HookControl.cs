namespace AssemblyCSharp
{
	/// <summary>
	/// Auto battle: the player fights the monsters nearby on their own while it runs.
	/// </summary>
	public class HookControl
	{
		public static readonly HookControl Instance = new HookControl();

		public bool isHooking;

		public void Stop()
		{
			isHooking = false;
		}
	}
}
