/*
 * Receives the guild reply notifications sent by FactionProxy, the member cells and the log tab,
 * and forwards each to the open FactionWindow's main panel. The two guild list replies go instead
 * to every active window of their type, and an exit reply destroys the guild window.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Hands the guild replies to the guild window's panel, and the guild lists to their windows.
/// </summary>
public class FactionMediator : Mediator
{
	public const string NAME = "FactionMediator";

	public FactionMediator(object viewComponent)
		: base(FactionMediator.NAME, viewComponent)
	{
	}

	public FactionWindow GetView()
	{
		return this.ViewComponent as FactionWindow;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rFactionInfo", "rMemberList", "rLog", "rFactionAudit", "rFactionOperationAudit", "rGetFactionFightingState", "rShowFactionMenu", "rHideFactionMenu", "rExitFaction", "rFactionHegemonyRank", "rOtherFactionList" };
	}

	public override void HandleNotification(INotification notification)
	{
		// Read for every notification, so the view must be a FactionWindow even for the list
		// replies that never use the panel.
		FactionMainPanel panel = GetView().panel;
		object body = notification.Body;
		switch (notification.Name)
		{
		case "rFactionInfo":
			panel.setData(body);
			// The body is the player's FactionVo, sent after a guild info reply or a recruit
			// reply.
			panel.rSalary((body as FactionVo).hasSalary);
			panel.refreshFactionAuditPermission();
			break;
		case "rMemberList":
			panel.rMemberList(body as Hashtable);
			break;
		case "rLog":
			panel.rLog(body as Hashtable);
			break;
		case "rFactionAudit":
			panel.rFactionAudit(body as Hashtable);
			break;
		case "rFactionOperationAudit":
			panel.rFactionOperationAudit((int)body);
			break;
		case "rGetFactionFightingState":
			panel.rGetFactionFightingState((int)body);
			break;
		case "rShowFactionMenu":
			panel.showMenu(body as MemberItemVO);
			break;
		case "rHideFactionMenu":
			panel.hideMenu();
			break;
		case "rExitFaction":
			GetView().destroy();
			break;
		case "rFactionHegemonyRank":
			// FindObjectsOfType finds only active objects, so a window not yet shown gets no rows.
			foreach (FactionHegemontRankWindow window in Object.FindObjectsOfType<FactionHegemontRankWindow>())
				window.setData(body as List<object>);
			break;
		case "rOtherFactionList":
			foreach (OtherFactionListWindow window in Object.FindObjectsOfType<OtherFactionListWindow>())
				window.setData(body as List<object>);
			break;
		}
	}
}
