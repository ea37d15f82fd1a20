using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes what the tournament windows send to FactionVSProxy; the proxy is looked up on first use
/// and kept.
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
		}
	}
}
