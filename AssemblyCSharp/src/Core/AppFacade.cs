using PureMVC.Patterns;

/// <summary>
/// The game's facade, the same object as Facade.Instance. startUp begins a session with a new
/// facade that holds every proxy and command of the client.
/// </summary>
public class AppFacade : Facade
{
	private AppFacade()
	{
	}

	public static AppFacade getInstance()
	{
		if (!(m_instance is AppFacade))
			new AppFacade();
		return (AppFacade)m_instance;
	}

	/// <summary>The proxies take the "default" connection, so it must be open first.</summary>
	public static void startUp()
	{
		AppFacade facade = new AppFacade();
		facade.registerCommand(typeof(MenuOpenCommand), "menuOpen");

		facade.RegisterProxy(new FECarProxy());
		facade.registerCommand(typeof(FECarCommand), "s_FEChooseCar", "s_FECarInfo", "s_FECarPositionInfo", "s_FactionExpressEnter");
		facade.RegisterProxy(new FERankProxy());
		facade.registerCommand(typeof(FERankCommand), "s_FERankInfo");

		facade.RegisterProxy(new FactionProxy());
		facade.registerCommand(typeof(FactionCommand), "sFactionInfo", "sFactionMemberList", "sFactionLog", "sFactionAudit", "sAcceptFactionAudit", "sRejectFactionAudit",
			"sRecruitFaction", "sExitFaction", "sEditFactionIntro", "sGetFactionFightingState", "sFactionHegemonyRank", "sOtherFactionList");

		facade.RegisterProxy(new AssemblyCSharp.FactionVSProxy());
		facade.RegisterProxy(new OtherPlayerInforProxy());
		facade.registerCommand(typeof(otherPlayerInfoCommand), "sGetOtherInfo", "sOtherPetMountInfo");
		facade.RegisterProxy(new MailProxy());
		facade.registerCommand(typeof(MailCommand), "sMailList", "sMailDetailInfo", "sSubmitAllAttachment", "sSubmitAttachment", "sDeleteMail", "sSendMail");

		facade.registerCommand(typeof(FactionVSCommand), "sPeakMyBidInfo", "sPeakWorthRank", "sPeakBid", "sPeakBidTurns", "sPeakMyRecord", "sPeakRequestList", "sPeakResponseJoinTeam", "sPeakInvite",
			"sPeakSchemeList", "rPeakVsSchemeList", "sPeakTeamInfo", "sPeakCombatResult");
	}

	private void registerCommand(System.Type command, params string[] notificationNames)
	{
		foreach (string name in notificationNames)
			RegisterCommand(name, command);
	}
}
