/*
 * Passes the server's remaining-times count to the cart selection window. It listens only for
 * r_FECarInfo, whose body must be a boxed int, and hands that count to
 * FECarRootView.SetLeftTimeText. FECarWindow registers this mediator before it requests
 * s_FECarInfo, so the reply finds a listener.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FECarMediator : Mediator
{
    public const string NAME = "FECarMediator";

    public FECarMediator(object viewComponent)
        : base(FECarMediator.NAME, viewComponent)
    {
    }

    public FECarWindow GetView()
    {
        return this.ViewComponent as FECarWindow;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("r_FECarInfo");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "r_FECarInfo":
                {
                    GetView().carView.SetLeftTimeText((int)body);
                    break;
                }
        }
    }
}
