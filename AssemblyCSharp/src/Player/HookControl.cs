// Stand-in: auto battle lies outside these screens.
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Stand-in for auto battle, which lies outside these screens: it holds whether it runs, and
	/// says when it stops.
	/// </summary>
	public class HookControl
	{
		public static readonly HookControl Instance = new HookControl();

		public bool isHooking;

		public void Stop()
		{
			isHooking = false;
			Debug.Log("auto battle stops");
		}
	}
}
