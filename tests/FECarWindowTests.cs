/*
 * Checks the cart choose dialog and the cart window it opens. Replies serves only the escorts-left
 * reply, which the window requests when it opens. Ticked reads the CheckBox on card 0, 1 or 2. The
 * tests walk through the OK and Cancel buttons, tier selection with the no-selection alert,
 * cleanup on close, and a module name that has no class.
 */
using UnityEngine;
using Xunit;

public class FECarWindowTests
{
	private const string Root = "UIRoot/WindowUI/factionExpressCarWindow/content/FECarRootView/";
	private const string Replies = "{\"10100646\": [{\"id\": 50100646, \"left_times\": 3}]}";

	private static bool Ticked(int card)
	{
		// Cards are named FECarDetailView_ followed by their index.
		return Host.Find(Root + "FECarDetailView_" + card + "/SelectBox").GetComponent<CheckBox>().Selected;
	}

	private static void OpenChooseDialog()
	{
		Host.Click("UIRoot/MainUI/MainPanel/TopRight/factionExpressChoose");
		// A tenth of a second lets the dialog appear before its buttons are clicked.
		Host.Run(0.1f);
	}

	[Fact]
	public void ChooseDialogOpensTheCartWindowOnOkAndOnlyClosesOnCancel()
	{
		using (new Game(Replies))
		{
			OpenChooseDialog();
			Assert.Equal("取消", Host.Label("UIRoot/MainUI/FECarChooseView/Button[1]/Label"));
			// Button[1] is Cancel: it removes the dialog and opens no cart window.
			Host.Click("UIRoot/MainUI/FECarChooseView/Button[1]");
			Host.Run(0.1f);
			Assert.Null(GameObject.Find("UIRoot/MainUI/FECarChooseView"));
			Assert.Null(GameObject.Find("UIRoot/WindowUI/factionExpressCarWindow"));

			OpenChooseDialog();
			// Button[0] opens the cart window and also closes the dialog.
			Host.Click("UIRoot/MainUI/FECarChooseView/Button[0]");
			Assert.True(Host.Until(() => GameObject.Find(Root + "LeftTimeLabel") != null));
			Assert.Null(GameObject.Find("UIRoot/MainUI/FECarChooseView"));
		}
	}

	[Fact]
	public void CartWindowShowsEscortsLeftAndSendsTheTickedTier()
	{
		using (Game game = new Game(Replies))
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionExpressCarWindow"));
			Assert.True(Host.Until(() => GameObject.Find(Root + "LeftTimeLabel") != null && Host.Label(Root + "LeftTimeLabel") == "今日剩余护送次数: 3"));
			Assert.True(game.Received("10100646"));
			// Card 0 is ticked when the window opens.
			Assert.Equal((true, false, false), (Ticked(0), Ticked(1), Ticked(2)));

			Host.Click(Root + "FECarDetailView_1/SelectBox");
			// Ticking one card unticks the others.
			Assert.Equal((false, true, false), (Ticked(0), Ticked(1), Ticked(2)));
			Host.Click(Root + "Button");
			// Sending uses the ticked card's index, 1, as the type.
			Assert.True(Host.Until(() => game.Received("10100645 type=1")));

			Host.Click(Root + "FECarDetailView_1/SelectBox");
			// Clicking the ticked box again unticks it, leaving no card chosen.
			Assert.Equal((false, false, false), (Ticked(0), Ticked(1), Ticked(2)));
			Host.Click(Root + "Button");
			Host.Run(0.1f);
			Assert.Equal("请先选择一辆镖车", Host.Label("UIRoot/MainUI/OperateAlert"));
			game.Sync();
			// With nothing ticked, only the alert appears, so exactly one 10100645 request was
			// sent overall.
			Assert.Single(game.Requests(), r => r.StartsWith("10100645"));
		}
	}

	[Fact]
	public void ClosingTheCartWindowRemovesItsMediator()
	{
		using (new Game(Replies))
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionExpressCarWindow"));
			Assert.True(Host.Until(() => GameObject.Find(Root + "LeftTimeLabel") != null));
			Host.Click("UIRoot/WindowUI/factionExpressCarWindow/closeButton");
			Assert.Null(GameObject.Find("UIRoot/WindowUI/factionExpressCarWindow"));
			// Sent after close with no assert: it must not throw once the mediator is removed.
			AppFacade.getInstance().SendNotification("r_FECarInfo", 2);
		}
	}

	[Fact]
	public void AModuleWithNoClassOpensNothing()
	{
		using (new Game())
		{
			int objects = Object.FindObjectsOfType<GameObject>().Length;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", 2, 0, null));
			Host.Run(0.1f);
			// npcTalk at index 2 adds no GameObject to the scene.
			Assert.Equal(objects, Object.FindObjectsOfType<GameObject>().Length);
		}
	}
}
