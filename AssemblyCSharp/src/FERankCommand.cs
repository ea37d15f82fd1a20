/*
 * Routes s_FERankInfo to FERankProxy.sFERankInfo, passing the body, which must be a boxed int, as
 * the page number. The proxy is looked up once and then cached.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FERankCommand : SimpleCommand
{
    private FERankProxy proxy;

    public override void Execute(INotification notification)
    {
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(FERankProxy.NAME) as FERankProxy;
        }
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "s_FERankInfo":
                proxy.sFERankInfo((int)body);
                break;
        }
    }
}
