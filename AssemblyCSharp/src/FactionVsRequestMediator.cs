/*
 * Passes the rPeakRequestList reply on to FactionVsRequestWindow. That window registers this
 * mediator under NAME in OnStart and removes it by the same name in destroy.
 */
using System.Collections.Generic;
using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC.Core;

using Proto;
using ProtoBuf;


public class FactionVsRequestMediator : Mediator{
	public new const string NAME = "FactionVsRequestMediator";
	
	public FactionVsRequestMediator(object viewComponent):base(NAME,viewComponent){
		
	}
	
	public FactionVsRequestWindow view{ get{ return (ViewComponent as FactionVsRequestWindow);}}
	
	public override IList<string> ListNotificationInterests (){
		List<string> mList = new List<string>();
		
		mList.Add("rPeakRequestList");
		
		return mList;
	}
	
	public override void HandleNotification (INotification notification){
		string name = notification.Name;
		object body = notification.Body;
		switch(name){
		case "rPeakRequestList":
			// A body of any other type reaches setData as null.
			view.setData(body as Proto.Proto50101505);
			break;
			
		}
	}
	
}
