/// <summary>
/// The player's guild.
/// </summary>
public class FactionVo
{
	public string name = "";
}
