/// <summary>
/// Shared state and texts of the guild escort.
/// </summary>
public class FactionExpressUtil
{
	/// <summary>Set when the player picked a guild in the ranking to walk to its cart.</summary>
	public static bool ClickRankRoad;
	public static string factionName = "";
}
