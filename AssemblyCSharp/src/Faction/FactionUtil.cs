using System.Collections.Generic;

/// <summary>
/// The guild's config (Resources/config/faction.json) and the player's rights in the guild.
/// </summary>
public class FactionUtil
{
	public static Dictionary<string, object> config = ConfigManager.getInstance().getMiniJson("faction");
	public static int introMax = JsonUtil.getInt(config, "introMax");
	/// <summary>The depth of the guild window's lists; the member menu draws above it.</summary>
	public static int dragListDepth = 20;
	/// <summary>Whether join requests are accepted without review, from the guild info.</summary>
	public static bool isAutoAccept;

	public static bool isLeader()
	{
		return PlayerData.getInstance().data.factionVo.post == 1;
	}

	public static bool isLeaderOrAssistant()
	{
		return isLeader() || PlayerData.getInstance().data.factionVo.post == 2;
	}

	/// <summary>The most members a guild of that level holds.</summary>
	public static int maxMember(int lvl)
	{
		return JsonUtil.getInt(config, "maxMember." + (lvl - 1));
	}
}
