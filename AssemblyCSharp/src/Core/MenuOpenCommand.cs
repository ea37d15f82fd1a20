using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Opens the module a "menuOpen" names, handing it the ModuleParam. A name with no module in this
/// client opens nothing.
/// </summary>
public class MenuOpenCommand : SimpleCommand
{
	private static readonly Dictionary<string, Action<ModuleParam>> modules = new Dictionary<string, Action<ModuleParam>>
	{
		{ "factionExpressChoose", p => FECarChooseView.GetInstance().Show() },
		// Entering the escort event, which the game's activity screens do.
		{ "factionExpressEnter", p => AppFacade.getInstance().SendNotification("s_FactionExpressEnter") },
		{ "factionExpressCarWindow", p => PopupUtil.open<FECarWindow>(p) },
		{ "factionExpressRank", p => PopupUtil.open<FECarInfoWindow>(p) },
		{ "faction", p => PopupUtil.open<FactionWindow>(p) },
		{ "peakVS", p => PopupUtil.open<FactionVSWindow>(p) },
		{ "peakVsBid", p => PopupUtil.open<FactionBidWindow>(p) },
		// The matches open for bets: the reply opens the bet window on one.
		{ "peakVsSchemeList", p => AppFacade.getInstance().SendNotification("sPeakSchemeList") },
		{ "peakVsMyBid", p => PopupUtil.open<FactionVsMyBidWindow>(p) },
		{ "peakVsRank", p => PopupUtil.open<FactionVsRankWindow>(p) },
		{ "peakVsRecord", p => PopupUtil.open<FactionVsRecordWindow>(p) },
		{ "peakVsRequest", p => PopupUtil.open<FactionVsRequestWindow>(p) },
		{ "peakVsCombatInfo", p => PopupUtil.open<FactionVsCombatWindow>(p) },
		{ "peakVsResult", p => PopupUtil.open<FactionVsResultWindow>(p) },
		{ "peakVsRaceResult", p => PopupUtil.open<FactionRaceResultWindow>(p) },
		{ "peakVsOtherFaction", p => PopupUtil.open<OtherFactionInfoWindow>(p) },
		{ "otherPlayer", p => PopupUtil.open<OtherPlayerWindow>(p) },
		{ "mail", p => PopupUtil.open<MailWindow>(p) },
		{ "peakVsInfo", p => openPanel(FactionVsInfoPanel.instance) },
		{ "peakVsEliminate", p => openPanel(FactionVsEliminatePanel.instance) },
		{ "peakVsPromot", p => openPanel(FactionVsPromotPanel.instance) },
	};

	/// <summary>
	/// The modules nothing in the client opens itself: the main menu has an icon for each. The bet
	/// window opens on the server's match, so its icon asks the scheme list; the escort's icon
	/// enters the event.
	/// </summary>
	public static readonly string[] menu = { "factionExpressChoose", "factionExpressEnter", "factionExpressRank", "faction", "peakVsEliminate", "peakVsPromot", "peakVsInfo",
		"peakVsSchemeList", "peakVsMyBid", "peakVsRank", "peakVsRaceResult", "peakVsOtherFaction", "otherPlayer", "mail" };

	/// <summary>A side panel of the main screen, unless it is open.</summary>
	private static void openPanel<T>(T open) where T : MonoBehaviour
	{
		if (open == null)
			UICreate.create<T>(DataUtils.getMainUIGo, -380, 0);
	}

	public override void Execute(INotification notification)
	{
		ModuleParam param = notification.Body as ModuleParam;
		Action<ModuleParam> open;
		if (modules.TryGetValue(param.moduleName, out open))
			open(param);
		else
			Debug.Log("no module " + param.moduleName + " in this client");
	}
}
