/*
 * Passes the rPeakWorthRank reply on to FactionVsRankWindow. That window registers this mediator
 * under NAME in OnStart and removes it by the same name in destroy.
 */
using System.Collections.Generic;
using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC.Core;

using Proto;
using ProtoBuf;


public class FactionVsRankMediator : Mediator{
	public new const string NAME = "FactionVsRankMediator";
	
	public FactionVsRankMediator(object viewComponent):base(NAME,viewComponent){
		
	}
	
	public FactionVsRankWindow view{ get{ return (ViewComponent as FactionVsRankWindow);}}
	
	public override IList<string> ListNotificationInterests (){
		List<string> mList = new List<string>();
		
		mList.Add("rPeakWorthRank");
		
		return mList;
	}
	
	public override void HandleNotification (INotification notification){
		string name = notification.Name;
		object body = notification.Body;
		switch(name){
		case "rPeakWorthRank":
			// The body is copied into a new list. A body that is not an IEnumerable of objects
			// becomes null here, and the List constructor then throws.
			view.setData(new List<object>(body as IEnumerable<object>));
			break;
			
		}
	}
	
}
