/*
 * Drives the guild-cart ranking window through the Host UI helpers, against a Game whose
 * constructor JSON pairs request keys with canned replies. Open builds a game from a role reply
 * that names the player's guild and one ranking page. It then clicks the top-right rank button and
 * waits until the first row's name is filled, so each test starts from a populated list. Page
 * builds one ranking reply whose rows are ranked by their position in the argument list, each with
 * resource 100. The tests cover row colours, the countdown line, paging by drag, the small-map
 * cart icon, the rules window and what closing stops.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class FECarInfoWindowTests
{
	/// <summary>
	/// Path prefix inside the ranking window; every label in these tests is reached by appending a
	/// relative path to it.
	/// </summary>
	private const string Window = "UIRoot/WindowUI/FECarInfoWindow/content/";
	private const string Icon = "UIRoot/MainUI/MainPanel/TopRight/SmallMap/FECarMapIcon";

	private static string Page(int page, int allPage, int leftTime, params string[] guilds)
	{
		// Rank comes from Array.IndexOf, so ("Iron Wolves", "Azure Tide") gives ranks 1 and 2,
		// while a repeated name would reuse the first match's rank.
		string rows = string.Join(", ", System.Array.ConvertAll(guilds, g => "{\"item_rank\": " + (System.Array.IndexOf(guilds, g) + 1) + ", \"item_name\": \"" + g + "\", \"item_resource\": 100}"));
		// left_time is read as seconds by the countdown tests: 5 renders as 00:00:05.
		return "{\"id\": 50400322, \"page\": " + page + ", \"all_page\": " + allPage + ", \"left_time\": " + leftTime + ", \"rank_set\": [" + rows + "]}";
	}

	private static Game Open(string page, string replies = "")
	{
		// The 10100001 reply makes Azure Tide the player's guild, which the colour and icon tests
		// compare rows against. replies is spliced in as extra keys, so it must begin with a
		// comma.
		Game game = new Game("{\"10100001\": [{\"id\": 50100001, \"faction_name\": \"Azure Tide\"}], \"10400322\": [" + page + "]" + replies + "}");
		Host.Click("UIRoot/MainUI/MainPanel/TopRight/factionExpressRank");
		// The wait needs both a shown row and a non-empty name, so no test reads a row before the
		// ranking reply has filled it.
		Assert.True(Host.Until(() => Host.Shows(Window + "dragList/item0/nameLabel") && Host.Label(Window + "dragList/item0/nameLabel") != ""));
		return game;
	}

	[Fact]
	public void RankingShowsThePlayersGuildInGreen()
	{
		using (Game game = Open(Page(1, 1, 5, "Iron Wolves", "Azure Tide")))
		{
			Assert.True(game.Received("10400322 page=1"));
			UILabel other = Host.Find(Window + "dragList/item0/hangLabel").GetComponent<UILabel>();
			UILabel own = Host.Find(Window + "dragList/item1/nameLabel").GetComponent<UILabel>();
			Assert.Equal(("1", "Iron Wolves", "100"), (other.text, Host.Label(Window + "dragList/item0/nameLabel"), Host.Label(Window + "dragList/item0/pointLabel")));
			// Only the row whose name matches the player's guild turns green; the other row's rank
			// label stays white.
			Assert.Equal((Color.white, Color.green), (other.color, own.color));
		}
	}

	[Fact]
	public void TimeLineCountsDownOrShowsTheOpeningHours()
	{
		using (Open(Page(1, 1, 5, "Iron Wolves")))
		{
			Assert.Equal("活动剩余时间: 00:00:05", Host.Label(Window + "TimeLal"));
			// Host.Run advances time by the given seconds; one second lowers the countdown by one.
			Host.Run(1);
			Assert.Equal("活动剩余时间: 00:00:04", Host.Label(Window + "TimeLal"));
		}
		// With left_time 0 the line drops the countdown and shows the fixed opening-hours text
		// instead.
		using (Open(Page(1, 1, 0, "Iron Wolves")))
			Assert.Equal("活动开放时间:\n12:30-13:00\n20:00-20:30\n", Host.Find(Window + "TimeLal").GetComponent<UILabel>().text);
	}

	[Fact]
	public void DraggingPastTheLastRowAddsTheNextPageUntilTheLast()
	{
		// all_page 2 marks page 1 as not the last, and the extra key serves a one-guild reply for
		// the page-2 request.
		using (Game game = Open(Page(1, 2, 5, "Iron Wolves", "Azure Tide"), ", \"10400322 page=2\": [" + Page(2, 2, 5, "Silver Oaks") + "]"))
		{
			// Dragging the list by 100 past its end asks for the next page.
			Host.Drag(Window + "dragList", 100);
			Assert.True(Host.Until(() => Host.Shows(Window + "dragList/item2/nameLabel") && Host.Label(Window + "dragList/item2/nameLabel") == "Silver Oaks"));
			Assert.True(game.Received("10400322 page=2"));
			// Page 2 is appended after the existing two rows rather than replacing them, so item2
			// is Silver Oaks while item0 still shows Iron Wolves.
			Assert.Equal("Iron Wolves", Host.Label(Window + "dragList/item0/nameLabel"));
			// The countdown restarts from the new page's left_time of 5 and keeps ticking after
			// the load.
			Assert.Equal("活动剩余时间: 00:00:05", Host.Label(Window + "TimeLal"));
			Host.Run(1.1f);
			Assert.Equal("活动剩余时间: 00:00:04", Host.Label(Window + "TimeLal"));

			Host.Drag(Window + "dragList", 100);
			// Once page equals all_page, the next drag only raises the alert. The Single check
			// after Sync proves that no further page-2 request went out.
			Assert.Equal("已经是最后一页了", Host.Label("UIRoot/MainUI/OperateAlert"));
			game.Sync();
			Assert.Single(game.Requests(), r => r == "10400322 page=2");
		}
	}

	[Fact]
	public void FindShowsTheCartOnTheSmallMapAndARowWalksToItsGuildsCart()
	{
		// The cart-position reply used by the find button; its world point 3000,2000 is the target
		// of both the map icon and the walk.
		string cart = ", \"10400323\": [{\"id\": 50400323, \"item_set\": {\"type\": 1, \"id\": 12, \"name\": \"Iron Wolves\", \"x\": 3000, \"y\": 2000}}]";
		using (Game game = Open(Page(1, 1, 5, "Iron Wolves", "Azure Tide"), cart))
		{
			// ClickRankRoad is static, and FECarProxyTests shows that a position reply walks the
			// player while it is true. Clearing it first makes the find click mark the map
			// instead.
			FactionExpressUtil.ClickRankRoad = false;
			Host.Click(Window + "Button[0]");
			Assert.True(Host.Until(() => Host.Shows(Icon)));
			Vector2 point = WorldMapUtil.getSmallMapPointByWorldPoint(new Vector2(3000, 2000), new Vector2(-120, 80), 30401);
			// The icon sits 13 units above the small-map point, computed with the same offset
			// (-120, 80) and map 30401 the window uses.
			Assert.Equal((point.x, point.y + 13), (Host.Find(Icon).transform.localPosition.x, Host.Find(Icon).transform.localPosition.y));
			Assert.Equal("[FF0000]Iron Wolves[-]", Host.Label(Icon + "/NameLabel_12"));

			// A pushed position of 0,0 puts the icon at (-120, 93): the offset itself, plus 13 in
			// y.
			game.Server.Push("{\"id\": 50400323, \"item_set\": {\"type\": 1, \"id\": 12, \"name\": \"Iron Wolves\", \"x\": 0, \"y\": 0}}");
			game.Sync();
			Assert.Equal((-120f, 93f), (Host.Find(Icon).transform.localPosition.x, Host.Find(Icon).transform.localPosition.y));

			// A dead player's position reply leaves the destination untouched, as the proxy tests
			// show, so isDead must be false here.
			RolePlayer.getInstance().isDead = false;
			Host.Click(Window + "dragList/item0");
			// A row click sets ClickRankRoad, and the answering position reply clears it after
			// setting the destination, so waiting for false waits for the walk.
			Assert.True(Host.Until(() => !FactionExpressUtil.ClickRankRoad));
			Assert.Equal((3000f, 2000f), (GlobalVar.gameWorld.destination.x, GlobalVar.gameWorld.destination.y));
		}
		using (Open(Page(1, 1, 5, "Azure Tide"), cart.Replace("Iron Wolves", "Azure Tide")))
		{
			FactionExpressUtil.ClickRankRoad = false;
			Host.Click(Window + "Button[0]");
			Assert.True(Host.Until(() => Host.Shows(Icon)));
			// A cart of the player's own guild gets the green colour tag instead of red.
			Assert.Equal("[279A38]Azure Tide[-]", Host.Label(Icon + "/NameLabel_12"));
		}
	}

	[Fact]
	public void RulesButtonShowsTheRules()
	{
		using (Open(Page(1, 1, 5, "Iron Wolves")))
		{
			Host.Click(Window + "Button[1]");
			// A tenth of a second lets the introduce window open before its text is read.
			Host.Run(0.1f);
			Assert.StartsWith("军团运镖: ", Host.Label("UIRoot/WindowUI/IntroduceWindow/content/text"));
		}
	}

	[Fact]
	public void ClosingTheWindowStopsTheCountdownAndTheRankingReplies()
	{
		using (Open(Page(1, 1, 5, "Iron Wolves")))
		{
			UILabel time = Host.Find(Window + "TimeLal").GetComponent<UILabel>();
			Host.Click("UIRoot/WindowUI/FECarInfoWindow/closeButton");
			// The object count is taken after closing, so the later notification and ticks can be
			// shown to create nothing.
			int objects = Object.FindObjectsOfType<GameObject>().Length;
			// The ranking notification is sent straight through the facade with a fresh row and
			// left_time 9. A window that was still listening would redraw or restart its
			// countdown.
			AppFacade.getInstance().SendNotification("r_FERankInfo", new Hashtable { { "rank_set", new List<object> { new FECarInfoListVO() } }, { "left_time", 9 } });
			string shown = time.text;
			Host.Run(2);
			// Both the label text and the scene's object count must stay the same across two
			// seconds.
			Assert.Equal((shown, objects), (time.text, Object.FindObjectsOfType<GameObject>().Length));
		}
	}
}
