using UnityEngine;

/// <summary>
/// The UI roots that GameMain makes: the main screen and the layer windows open on.
/// </summary>
public class DataUtils
{
	public static GameObject getMainUIGo;
	public static GameObject getWindowUIGo;
}
