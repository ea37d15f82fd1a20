/*
 * Passes the rPeakCombatResult reply on to FactionVsResultWindow. That window registers this
 * mediator under NAME in OnStart and removes it by the same name in destroy.
 */
using System.Collections.Generic;
using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC.Core;

using Proto;
using ProtoBuf;


public class FactionVsResultMediator : Mediator{
	public new const string NAME = "FactionVsResultMediator";
	
	public FactionVsResultMediator(object viewComponent):base(NAME,viewComponent){
		
	}
	
	public FactionVsResultWindow view{ get{ return (ViewComponent as FactionVsResultWindow);}}
	
	public override IList<string> ListNotificationInterests (){
		List<string> mList = new List<string>();
		
		mList.Add("rPeakCombatResult");
		
		return mList;
	}
	
	public override void HandleNotification (INotification notification){
		string name = notification.Name;
		object body = notification.Body;
		switch(name){
		case "rPeakCombatResult":
			// A body of any other type reaches setData as null.
			view.setData(body as Proto.Proto50101519);
			break;

		}
	}
	
}
