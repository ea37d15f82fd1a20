/// <summary>
/// The player's own data, filled at start from the role info and kept current by later replies.
/// </summary>
public class PlayerData
{
	private static PlayerData instance;

	public PlayerDataVo data = new PlayerDataVo();

	public static PlayerData getInstance()
	{
		if (instance == null)
			instance = new PlayerData();
		return instance;
	}
}

public class PlayerDataVo
{
	public long roleId;
	public string nickname = "";
	public int sceneId;
	public long vipType;
	public MoneyData moneyData = new MoneyData();
	public FactionVo factionVo = new FactionVo();
}

public class MoneyData
{
	public long copper;
	public long bind_coppper;
}
