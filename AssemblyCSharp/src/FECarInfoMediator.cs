/*
 * Connects the ranking window to the PureMVC notification bus. It subscribes only to the
 * r_FERankInfo reply and forwards that reply's Hashtable body to FECarInfoWindow.setData. The
 * window registers this mediator on start and removes it by name on destroy.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

class FECarInfoMediator : Mediator
{
    public const string NAME = "FECarInfoMediator";

    public FECarInfoMediator(object viewComponent)
        : base(FECarInfoMediator.NAME, viewComponent)
    {
    }

    public FECarInfoWindow GetView()
    {
        return this.ViewComponent as FECarInfoWindow;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("r_FERankInfo");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "r_FERankInfo":
                {
                    // A body that isn't a Hashtable arrives as null.
                    this.GetView().setData(body as Hashtable);   
                    break;
                }
        }
    
    }
}
