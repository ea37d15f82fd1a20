/*
 * Routes faction express car notifications to matching FECarProxy calls. The proxy is fetched once
 * and cached, and unrecognised names are ignored.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class FECarCommand : SimpleCommand
{
	private FECarProxy proxy;

	public override void Execute(INotification notification)
	{
		if(proxy == null)
		{
			proxy = Facade.RetrieveProxy(FECarProxy.NAME) as FECarProxy;
		}

		string noticeName = notification.Name;
		object body = notification.Body;

		switch(noticeName)
		{ 
		case "s_FEChooseCar":	//请求马车
			{
				// The body must be a boxed int for this cast.
				proxy.SChooseCar((int)body);
			}break;

		case "s_FECarInfo":		//请求马车信息
			{
				proxy.SCarLeftTimeInfo();
			}break;

		case "s_FECarPositionInfo":	//请求马车位置信息
			{
				proxy.sFactionExpressCarInfo();
			}break;

		case "s_FactionExpressEnter":	//进入马车
			{
				proxy.SFactionExpressEnter();
			}break;
		}
	}
}
