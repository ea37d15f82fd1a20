/*
 * Passes the rPeakMyRecord reply on to FactionVsRecordWindow. That window registers this mediator
 * under NAME in OnStart and removes it by the same name in destroy.
 */
using System.Collections.Generic;
using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC.Core;

using Proto;
using ProtoBuf;


public class FactionVsRecordMediator : Mediator{
	public new const string NAME = "FactionVsRecordMediator";
	
	public FactionVsRecordMediator(object viewComponent):base(NAME,viewComponent){
		
	}
	
	public FactionVsRecordWindow view{ get{ return (ViewComponent as FactionVsRecordWindow);}}
	
	public override IList<string> ListNotificationInterests (){
		List<string> mList = new List<string>();
		
		mList.Add("rPeakMyRecord");
		
		return mList;
	}
	
	public override void HandleNotification (INotification notification){
		string name = notification.Name;
		object body = notification.Body;
		switch(name){
		case "rPeakMyRecord":
			// A body of any other type reaches setData as null.
			view.setData(body as Proto.Proto50101520);
			break;

		}
	}
	
}
