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
		{ "factionExpressCarWindow", p => PopupUtil.open<FECarWindow>(p) },
		{ "factionExpressRank", p => PopupUtil.open<FECarInfoWindow>(p) },
		{ "faction", p => PopupUtil.open<FactionWindow>(p) },
	};

	/// <summary>The modules nothing in the client opens itself: the main menu has an icon for each.</summary>
	public static readonly string[] menu = { "factionExpressChoose", "factionExpressRank", "faction" };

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
