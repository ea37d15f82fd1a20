/// <summary>
/// Shared state and texts of the guild escort. A tier's sprite, level and cost come from
/// Resources/config/factionExpress.json, its title from the language (102414 for Bronze).
/// </summary>
public class FactionExpressUtil
{
	/// <summary>Set when the player picked a guild in the ranking to walk to its cart.</summary>
	public static bool ClickRankRoad;
	public static string factionName = "";
	/// <summary>The ranking page shown last, and the last page there is.</summary>
	public static int currPage;
	public static int allPage;

	/// <summary>The page that many pages after the current one.</summary>
	public static int CalcPageNum(int delta)
	{
		return currPage + delta;
	}

	private static object carConfig(FactionExpressCarType type, string key)
	{
		return JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("factionExpress"), "car." + (int)type + "." + key);
	}

	public static string SpriteNameWithCarType(FactionExpressCarType type)
	{
		return UrlManager.ModuleAtlasPath("factionExpress", (string)carConfig(type, "sprite"), "uiatlas");
	}

	public static string TitleNameWithCarType(FactionExpressCarType type)
	{
		return LanUtil.getValue(102414 + (int)type);
	}

	public static string LevelStringWithCarType(FactionExpressCarType type)
	{
		return string.Format(LanUtil.getValue(102417), carConfig(type, "level"));
	}

	public static string CostStringWithCarType(FactionExpressCarType type)
	{
		return string.Format(LanUtil.getValue(102418), carConfig(type, "cost"));
	}
}

/// <summary>The three tiers of escort cart.</summary>
public enum FactionExpressCarType
{
	Bronze,
	Silver,
	Gold
}

public delegate void OnFECarViewSelectEventHandler(FactionExpressCarType type, bool state);
