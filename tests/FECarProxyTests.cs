/*
 * Exercises the guild-cart proxy by sending facade notifications or pushing server messages into a
 * Game. Each test then checks PlayerData, the static FECarData and FactionExpressUtil fields, and
 * the bodies captured by Recorder listeners. Each Recorder is made before the notification it
 * watches, so only bodies sent after that point are counted. The tests cover role data on start,
 * choosing a cart, escorts left, entering the event, the cart-position reply and the cart-gone
 * push.
 */
using System.Linq;
using AssemblyCSharp;
using Xunit;

public class FECarProxyTests
{
	[Fact]
	public void StartFillsPlayerDataFromTheRoleInfo()
	{
		using (new Game("{\"10100001\": [{\"id\": 50100001, \"nickname\": \"Ayla\", \"scene_id\": 70101, \"vip_type\": 2, \"copper\": 800, \"bind_copper\": 300, \"faction_name\": \"Azure Tide\"}]}"))
		{
			PlayerDataVo data = PlayerData.getInstance().data;
			// bind_copper lands in the field spelled bind_coppper; vip_type and both copper
			// amounts compare as long values.
			Assert.Equal(("Ayla", 70101, 2L, 800L, 300L, "Azure Tide"), (data.nickname, data.sceneId, data.vipType, data.moneyData.copper, data.moneyData.bind_coppper, data.factionVo.name));
		}
	}

	[Fact]
	public void ChoosingACartStoresItsIdAndOpensTheCartWindow()
	{
		using (Game game = new Game("{\"10100645\": [{\"id\": 50100645, \"car_id\": 77}]}"))
		{
			Recorder menu = new Recorder("menuOpen");
			// The body 1 is the chosen tier and goes out as type=1.
			AppFacade.getInstance().SendNotification("s_FEChooseCar", 1);
			Assert.True(Host.Until(() => menu.Bodies.Count == 1));
			Assert.True(game.Received("10100645 type=1"));
			Assert.Equal(77, FECarData.FECar);
			// The cart window is opened through menuOpen at index 2.
			Assert.Equal(("factionExpressCarWindow", 2), (((ModuleParam)menu.Bodies[0]).moduleName, ((ModuleParam)menu.Bodies[0]).index));

			// A reply with a non-zero error is ignored: FECar keeps 77 and no second menuOpen
			// follows.
			game.Server.Push("{\"id\": 50100645, \"error\": 4, \"car_id\": 5}");
			game.Sync();
			Assert.Equal(77, FECarData.FECar);
			Assert.Single(menu.Bodies);
		}
	}

	[Fact]
	public void EscortsLeftReachTheView()
	{
		using (Game game = new Game("{\"10100646\": [{\"id\": 50100646, \"left_times\": 3}]}"))
		{
			Recorder info = new Recorder("r_FECarInfo");
			AppFacade.getInstance().SendNotification("s_FECarInfo");
			Assert.True(Host.Until(() => info.Bodies.Count == 1));
			Assert.True(game.Received("10100646"));
			// The view receives the bare left_times number, 3, as the notification body.
			Assert.Equal(3, info.Bodies[0]);
		}
	}

	[Fact]
	public void TheEscortIconEntersTheEventWhichOpensTheActivityOnlyOnSuccess()
	{
		// Runs once with success and once with error 1. The click always opens
		// factionExpressEnter, and only error 0 adds a second menuOpen for activity.
		foreach (int error in new[] { 0, 1 })
			using (Game game = new Game("{\"10400321\": [{\"id\": 50400321, \"error\": " + error + "}]}"))
			{
				Recorder menu = new Recorder("menuOpen");
				Host.Click("UIRoot/MainUI/MainPanel/TopRight/factionExpressEnter");
				Assert.True(Host.Until(() => game.Received("10400321")));
				game.Sync();
				Assert.Equal(error == 0 ? new[] { "factionExpressEnter", "activity" } : new[] { "factionExpressEnter" }, menu.Bodies.Select(b => ((ModuleParam)b).moduleName));
			}
	}

	[Fact]
	public void CartPositionMarksTheCartOrWalksToTheRankedGuild()
	{
		using (Game game = new Game("{\"10400323\": [{\"id\": 50400323, \"item_set\": {\"type\": 1, \"id\": 12, \"name\": \"Azure Tide\", \"x\": 1520, \"y\": 980}}]}"))
		{
			Recorder position = new Recorder("r_FECarPositionInfo");
			FactionExpressUtil.ClickRankRoad = false;
			AppFacade.getInstance().SendNotification("s_FECarPositionInfo");
			Assert.True(Host.Until(() => position.Bodies.Count == 1));
			Assert.True(game.Received("10400323"));
			UsData usd = (UsData)position.Bodies[0];
			// kind, roleId, nickname, px and py come from item_set's type, id, name, x and y, and
			// FECar takes the id 12.
			Assert.Equal((1, 12L, "Azure Tide", 1520, 980), (usd.kind, usd.roleId, usd.nickname, usd.px, usd.py));
			Assert.Equal(12, FECarData.FECar);

			// An item_set with id 0 is dropped: no new body is sent and FECar stays 12.
			game.Server.Push("{\"id\": 50400323, \"item_set\": {\"id\": 0, \"name\": \"Azure Tide\"}}");
			game.Sync();
			Assert.Single(position.Bodies);
			Assert.Equal(12, FECarData.FECar);

			// Sets up the row-walk case: the flag is on, the guild name matches the reply, and a
			// known destination shows whether the player moves.
			FactionExpressUtil.ClickRankRoad = true;
			FactionExpressUtil.factionName = "Azure Tide";
			GlobalVar.gameWorld.destination = new UnityEngine.Vector2(0, 0);
			RolePlayer.getInstance().isDead = true;
			game.Server.Push("{\"id\": 50400323, \"item_set\": {\"id\": 30, \"name\": \"Azure Tide\", \"x\": 40, \"y\": 50}}");
			game.Sync();
			// While the player is dead nothing changes: the destination, the flag and the guild
			// name all keep their values.
			Assert.Equal((0f, true, "Azure Tide"), (GlobalVar.gameWorld.destination.x, FactionExpressUtil.ClickRankRoad, FactionExpressUtil.factionName));

			RolePlayer.getInstance().isDead = false;
			game.Server.Push("{\"id\": 50400323, \"item_set\": {\"id\": 30, \"name\": \"Azure Tide\", \"x\": 40, \"y\": 50}}");
			game.Sync();
			// Alive, the reply walks to (40, 50) and then clears both the flag and the guild name.
			// In this mode no position body reaches the view.
			Assert.Equal((40f, 50f, false, ""), (GlobalVar.gameWorld.destination.x, GlobalVar.gameWorld.destination.y, FactionExpressUtil.ClickRankRoad, FactionExpressUtil.factionName));
			Assert.Single(position.Bodies);
		}
	}

	[Fact]
	public void TheCartGoneClearsItAndStopsAutoBattle()
	{
		using (Game game = new Game())
		{
			// Both states are set by hand, so the push alone is seen to reset them.
			FECarData.FECar = 12;
			HookControl.Instance.isHooking = true;
			game.Server.Push("{\"id\": 80400379}");
			game.Sync();
			Assert.Equal((0L, false), (FECarData.FECar, HookControl.Instance.isHooking));
		}
	}
}
