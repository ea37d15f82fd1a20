using PureMVC.Patterns;

/// <summary>
/// The game's facade, the same object as Facade.Instance. startUp begins a session with a new
/// facade that holds every proxy and command of the client.
/// </summary>
public class AppFacade : Facade
{
	private AppFacade()
	{
	}

	public static AppFacade getInstance()
	{
		if (!(m_instance is AppFacade))
			new AppFacade();
		return (AppFacade)m_instance;
	}

	/// <summary>The proxies take the "default" connection, so it must be open first.</summary>
	public static void startUp()
	{
		AppFacade facade = new AppFacade();
		facade.RegisterCommand("menuOpen", typeof(MenuOpenCommand));

		facade.RegisterProxy(new FECarProxy());
		facade.RegisterCommand("s_FEChooseCar", typeof(FECarCommand));
		facade.RegisterCommand("s_FECarInfo", typeof(FECarCommand));
		facade.RegisterCommand("s_FECarPositionInfo", typeof(FECarCommand));
		facade.RegisterCommand("s_FactionExpressEnter", typeof(FECarCommand));
	}
}
