// Stand-in: auto battle lies outside these screens.
namespace AssemblyCSharp
{
	/// <summary>
	/// Stand-in for auto battle, which lies outside these screens: it holds whether it runs.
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
