using Proto;

/// <summary>
/// Shared state of the team tournament, set from the server's replies and pushes.
/// </summary>
public class FactionVSData
{
	/// <summary>The last fight's result, for the result window.</summary>
	public static Proto80101503 combatResultData;
	/// <summary>The pairing the combat window shows; it clears it when it closes.</summary>
	public static Proto80101508 pairData;
	/// <summary>Whether the player's team has enrolled, from the team info.</summary>
	public static bool isEnroll;
	/// <summary>1 after a won fight, 2 after a lost one.</summary>
	public static int result;

	/// <summary>A promotion round by the teams left in it; 2 is the final.</summary>
	public static string roundName(int promotTurns)
	{
		return promotTurns == 2 ? "冠军赛" : string.Format("{0}强", promotTurns);
	}
}
