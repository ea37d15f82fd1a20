using AssemblyCSharp;

/// <summary>
/// The guild window: FactionMainPanel with its tabs. Opening it asks for the guild info.
/// </summary>
public class FactionWindow : Window
{
	/// <summary>The depth of the open guild window.</summary>
	public static int mydepth;
	public FactionMainPanel panel;

	protected override void OnStart()
	{
		setSize(980, 520);
		name = "faction";
		mydepth = getParentDepth();
		panel = UICreate.create<FactionMainPanel>(content, 0, 0);
		AppFacade.getInstance().RegisterMediator(new FactionMediator(this));
		AppFacade.getInstance().SendNotification("sFactionInfo");
	}

	public override void destroy()
	{
		panel.clean();
		AppFacade.getInstance().RemoveMediator(FactionMediator.NAME);
		base.destroy();
	}
}
