/*
 * Turns each guild request notification that AppFacade.startUp maps to this command into one call
 * on FactionProxy, handing on the notification body where the request takes an argument; a name
 * not in the switch does nothing.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the guild notifications to the proxy; the proxy is looked up on first use and kept.
/// </summary>
public class FactionCommand : SimpleCommand
{
	private FactionProxy proxy;

	public override void Execute(INotification notification)
	{
		// Looked up from the facade on this instance's first Execute; later calls on the same
		// instance reuse the field.
		if (proxy == null)
			proxy = Facade.RetrieveProxy(FactionProxy.NAME) as FactionProxy;

		object body = notification.Body;
		switch (notification.Name)
		{
		case "sFactionInfo":
			proxy.sFactionInfo();
			break;
		case "sFactionMemberList":
			proxy.sMemberList();
			break;
		case "sFactionLog":
			proxy.sLog();
			break;
		case "sFactionAudit":
			// The body must be the boxed int page number; unboxing a null or another type throws.
			proxy.sAudit((int)body);
			break;
		case "sAcceptFactionAudit":
			proxy.sAccept(body as List<long>);
			break;
		case "sRejectFactionAudit":
			proxy.sReject(body as List<long>);
			break;
		case "sRecruitFaction":
			proxy.sRecruit();
			break;
		case "sExitFaction":
			proxy.sExit();
			break;
		case "sEditFactionIntro":
			proxy.sEditIntro(body as string);
			break;
		case "sGetFactionFightingState":
			proxy.sFightingState();
			break;
		case "sFactionHegemonyRank":
			proxy.sHegemonyRank();
			break;
		case "sOtherFactionList":
			proxy.sOtherFactionList();
			break;
		}
	}
}
