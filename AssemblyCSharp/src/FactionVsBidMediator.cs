/*
 * Passes peak faction notifications to a FactionBidWindow. It subscribes to team details, the bid
 * turn and the bid amount list, and HandleNotification casts each body to the type the view method
 * expects. rPeakTeamInfo and rPeakBidList come from FactionVSProxy replies.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;

public class FactionVsBidMediator : Mediator
{
	public new const string NAME = "FactionVsBidMediator";

	public FactionVsBidMediator (object viewComponent)
		: base (NAME, viewComponent)
	{
	}

	new public FactionBidWindow view
	{
		get{ return ViewComponent as FactionBidWindow; }
	}

	public override System.Collections.Generic.IList<string> ListNotificationInterests ()
	{

		System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string> ();
		lst.Add ("rPeakTeamInfo"); //战队详细信息

		lst.Add ("sPeakBidTurns");
		lst.Add ("rPeakBidList");

		return lst;
	}
	
	public override void HandleNotification (PureMVC.Interfaces.INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		switch (name)
		{

		case "rPeakBidList":
			view.setBidList(body as System.Collections.Generic.List<int>);
			break;

		case "rPeakTeamInfo":
			view.setData(body as Proto50101510);
			break;

		case "sPeakBidTurns":
			// Accepts an int or a numeric string body. A non-numeric body makes int.Parse throw
			// FormatException.
			view.setTurns(int.Parse(body.ToString()));
			break;
		}
	}	
}
