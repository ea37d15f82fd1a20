/// <summary>
/// The player's guild, with the player's post in it (1 leader, 2 assistant, 0 member) and whether
/// a salary waits to be taken (1).
/// </summary>
public class FactionVo
{
	public string name = "";
	public string leaderName = "";
	public int lvl;
	public int totalExp;
	public int currentExp;
	public int count;
	public string intro = "";
	public int rank;
	public int leftRecruitTime;
	public int post;
	public int hasSalary;
}
