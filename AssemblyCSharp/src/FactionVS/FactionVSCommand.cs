using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// Routes what the tournament windows send to FactionVSProxy, and opens the bet window on the
/// match that the scheme list names; the proxy is looked up on first use and kept.
/// </summary>
public class FactionVSCommand : SimpleCommand
{
	private FactionVSProxy proxy;

	public override void Execute(INotification notification)
	{
		if (proxy == null)
			proxy = Facade.RetrieveProxy(FactionVSProxy.NAME) as FactionVSProxy;

		object body = notification.Body;
		List<object> values = body as List<object>;
		switch (notification.Name)
		{
		case "sPeakMyBidInfo":
			proxy.getMyBidInfo();
			break;
		case "sPeakWorthRank":
			proxy.getWorthRank((int)body);
			break;
		case "sPeakBid":
			// Round, team id and amount, by position.
			proxy.bid((int)values[0], (long)values[1], (int)values[2]);
			break;
		case "sPeakBidTurns":
			proxy.getBidList(int.Parse(body.ToString()));
			break;
		case "sPeakMyRecord":
			proxy.getMyRecord();
			break;
		case "sPeakRequestList":
			proxy.getRequestList();
			break;
		case "sPeakResponseJoinTeam":
			// The request's id and the answer: 1 accepts, 0 refuses.
			proxy.responseJoinTeam((long)values[0], (int)values[1]);
			break;
		case "sPeakInvite":
			proxy.invite(body as string);
			break;
		case "sPeakSchemeList":
			proxy.getSchemeList();
			break;
		case "rPeakVsSchemeList":
			// The match open for bets: the bet window opens on its round and its two teams.
			Proto50101516 scheme = body as Proto50101516;
			SendNotification("menuOpen", new ModuleParam("peakVsBid", 0, 0));
			SendNotification("sPeakBidTurns", scheme.promot_turns);
			SendNotification("sPeakTeamInfo", scheme.left_team_id);
			SendNotification("sPeakTeamInfo", scheme.right_team_id);
			break;
		case "sPeakTeamInfo":
			proxy.getTeamInfo((long)body);
			break;
		case "sPeakCombatResult":
			// The rounds of the match that the result push names.
			Proto80101503 result = body as Proto80101503;
			proxy.getCombatResultList(result.promot_turns, result.left_team_id, result.right_team_id);
			break;
		}
	}
}
