/*
 * Covers the team-versus feature: the FactionVSProxy request methods, the bet, ranking and record
 * windows, and the pushes for pairing, results, knockout, promotion and join requests. Requests
 * are checked as the key strings the Game records, a request number followed by its named fields.
 * Replies come either from the constructor's JSON map or from game.Server.Push, and game.Sync
 * applies them. Game.Shown is asserted on texts whose place in the UI tree the tests don't give.
 */
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Proto;
using Xunit;

public class FactionVSTests
{
	private const string Menu = "UIRoot/MainUI/MainPanel/TopRight/";

	[Fact]
	public void ProxyRequestsCarryTheirFieldsAndAnErrorReplySendsNothing()
	{
		// Team 7's reply carries error 2 and team 8's succeeds, and the keys with team_id decide
		// which reply each call receives.
		using (Game game = new Game("{\"10101510 team_id=7\": [{\"id\": 50101510, \"error\": 2, \"team_id\": 7}], \"10101510 team_id=8\": [{\"id\": 50101510, \"team_id\": 8}]}"))
		{
			FactionVSProxy proxy = AppFacade.getInstance().RetrieveProxy(FactionVSProxy.NAME) as FactionVSProxy;
			Recorder team = new Recorder("rPeakTeamInfo");
			proxy.getTeamInfo(7);
			proxy.getTeamInfo(8);
			game.Sync();
			// Only the error-free team 8 reply reaches rPeakTeamInfo.
			Assert.Equal(8L, ((Proto50101510)Assert.Single(team.Bodies)).team_id);

			// The test waits only for the combat-result request and then checks the other four as
			// a set, so their arrival order is not tested.
			proxy.enroll();
			proxy.createTeam(3, "Tigers");
			proxy.joinTeam(5);
			proxy.bid(2, 7, 300);
			proxy.getCombatResultList(4, 1, 2);
			Assert.True(Host.Until(() => game.Received("10101519 promot_turns=4 left_team_id=1 right_team_id=2")));
			// Each method's arguments become named fields, for example bid(2, 7, 300) sends
			// promot_turns=2 bet_team_id=7 copper=300, and enroll sends no fields.
			Assert.Subset(new HashSet<string>(game.Requests()), new HashSet<string> { "10101515", "10101502 team_icon=2 team_name=Tigers", "10101504 team_id=5", "10101517 promot_turns=2 bet_team_id=7 copper=300" });
		}
	}

	[Fact]
	public void MyBetsAndTheValueRankingListTheServersRowsAndTheRankingAddsPages()
	{
		string replies = "{\"10101518\": [{\"id\": 50101518, \"bet_list\": [{\"promot_turns\": 2, \"team_name\": \"Tigers\", \"copper\": 500}]}],"
			+ " \"10101521\": [{\"id\": 50101521, \"ranker_list\": [{\"rank\": 1, \"team_name\": \"Tigers\", \"team_force\": 76000, \"worth\": 21000}]}],"
			+ " \"10101521 data_type=1\": [{\"id\": 50101521, \"ranker_list\": [{\"rank\": 2, \"team_name\": \"Silver Oaks\"}]}]}";
		using (new Game(replies))
		{
			Host.Click(Menu + "peakVsMyBid");
			Assert.True(Host.Until(() => Host.Shows("UIRoot/WindowUI/FactionVsMyBidWindow/dragList/item0/lblDetail")));
			// promot_turns 2 renders as the round name, and the detail joins team name and copper.
			Assert.Equal(("冠军赛", "Tigers 500铜钱"), (Host.Label("UIRoot/WindowUI/FactionVsMyBidWindow/dragList/item0/lblRound"), Host.Label("UIRoot/WindowUI/FactionVsMyBidWindow/dragList/item0/lblDetail")));

			string rank = "UIRoot/WindowUI/FactionVsRankWindow/dragList/";
			Host.Click(Menu + "peakVsRank");
			Assert.True(Host.Until(() => Host.Shows(rank + "item0") && Host.Label(rank + "item0/Label[1]") == "Tigers"));
			Assert.Equal(("1", "76000", "21000"), (Host.Label(rank + "item0/Label[0]"), Host.Label(rank + "item0/Label[2]"), Host.Label(rank + "item0/Label[3]")));
			// Dragging the ranking requests data_type=1, whose row is appended at item1 while
			// item0 keeps Tigers.
			Host.Drag("UIRoot/WindowUI/FactionVsRankWindow/dragList", 100);
			Assert.True(Host.Until(() => Host.Shows(rank + "item1") && Host.Label(rank + "item1/Label[1]") == "Silver Oaks"));
			Assert.Equal("Tigers", Host.Label(rank + "item0/Label[1]"));
		}
	}

	[Fact]
	public void MyRecordFromTheKnockoutPanelListsTheEntriesAndTheKnockedOutLine()
	{
		using (Game game = new Game("{\"10101520\": [{\"id\": 50101520, \"is_knockout\": 1, \"military_exploits_list\": [{\"promot_turns\": 16, \"enemy_name\": \"Iron Wolves\", \"result\": 1}]}]}"))
		{
			Host.Click(Menu + "peakVsEliminate");
			Host.Run(0.1f);
			// button_middle on the knockout panel opens the record window.
			Host.Click("UIRoot/MainUI/FactionVsEliminatePanel/button_middle");
			string row = "UIRoot/WindowUI/FactionVsRecordWindow/dragList/item0/";
			Assert.True(Host.Until(() => Host.Shows(row + "Label[1]")));
			// promot_turns 16 renders with its round suffix, and result 1 renders as a win.
			Assert.Equal(("16强", "Iron Wolves", "胜"), (Host.Label(row + "Label[0]"), Host.Label(row + "Label[1]"), Host.Label(row + "Label[2]")));
			// is_knockout 1 activates the knocked-out line, and the later push with 0 hides it.
			Assert.True(Host.Find("UIRoot/WindowUI/FactionVsRecordWindow/content").GetComponentsInChildren<UILabel>().Single(l => l.text == "您的战队已被淘汰").gameObject.activeSelf);

			game.Server.Push("{\"id\": 50101520, \"is_knockout\": 0}");
			game.Sync();
			Assert.False(Game.Shown("您的战队已被淘汰"));
		}
	}

	[Fact]
	public void TheBetIconOpensTheServersMatchAndABetNeedsEnoughCopperAndGoesOnTheChosenTeam()
	{
		// The player holds copper 200 and bind_copper 100, so below a 500 bet is refused and a 100
		// bet goes through.
		string replies = "{\"10100001\": [{\"id\": 50100001, \"copper\": 200, \"bind_copper\": 100}],"
			+ " \"10101516\": [{\"id\": 50101516, \"promot_turns\": 8, \"left_team_id\": 7, \"right_team_id\": 8}],"
			+ " \"10101510 team_id=7\": [{\"id\": 50101510, \"team_id\": 7, \"team_name\": \"Tigers\", \"team_force\": 76000, \"server_name\": \"S2\"}],"
			+ " \"10101510 team_id=8\": [{\"id\": 50101510, \"team_id\": 8, \"team_name\": \"Iron Wolves\", \"team_force\": 98000, \"server_name\": \"S3\"}],"
			+ " \"10101522\": [{\"id\": 50101522, \"copper\": [100, 500, 1000]}]}";
		using (Game game = new Game(replies))
		{
			string window = "UIRoot/WindowUI/FactionBidWindow/content/";
			string cells = window + "GameObject/";
			Host.Click(Menu + "peakVsSchemeList");
			// Opening fetches the match, both teams and the bet amounts; waiting for the second
			// team and the 500 button ensures all have arrived.
			Assert.True(Host.Until(() => Game.Shown("仙盟名称:Iron Wolves") && Host.Shows(window + "500")));
			Assert.Equal(("仙盟名称:Tigers", "总战力:76000", "服务器:S2", "仙盟名称:Iron Wolves"),
				(Host.Label(cells + "Cell[0]/Label[0]"), Host.Label(cells + "Cell[0]/Label[1]"), Host.Label(cells + "Cell[0]/Label[2]"), Host.Label(cells + "Cell[1]/Label[0]")));
			Assert.True(game.Received("10101522 promot_turns=8"));
			// With no team chosen, the confirm text names the first team, Tigers.
			Host.Click(window + "Button");
			Assert.Contains("Tigers", Host.Label("UIRoot/WindowUI/MyAlert/Label"));

			Host.Click(cells + "Cell[1]");
			Host.Click(window + "500");
			Host.Click(window + "Button");
			Assert.Equal("铜钱不足", Host.Label("UIRoot/MainUI/OperateAlert"));

			Host.Click(window + "100");
			Host.Click(window + "Button");
			Assert.Contains("Iron Wolves", Host.Label("UIRoot/WindowUI/MyAlert/Label"));
			Host.Click("UIRoot/WindowUI/MyAlert/okButton");
			// After the bet, team 8 is requested a second time, and the cells keep their order.
			Assert.True(Host.Until(() => game.Requests().Count(r => r == "10101510 team_id=8") == 2));
			game.Sync();
			Assert.Equal("10101517 promot_turns=8 bet_team_id=8 copper=100", Assert.Single(game.Requests(), r => r.StartsWith("10101517")));
			Assert.Equal("下注成功", Host.Label("UIRoot/MainUI/OperateAlert"));
			Assert.Equal(("仙盟名称:Tigers", "仙盟名称:Iron Wolves"), (Host.Label(cells + "Cell[0]/Label[0]"), Host.Label(cells + "Cell[1]/Label[0]")));
		}
	}

	[Fact]
	public void PairPushShowsBothTeamsAloneAndClosesAfterTheCountdown()
	{
		// left_tick 2 starts a two-second countdown that is shown in the header text.
		string pair = "{\"id\": 80101508, \"left_tick\": 2, \"self_team\": {\"team_name\": \"Tigers\"}, \"attack_team\": {\"team_name\": \"Iron Wolves\", \"team_icon\": 2},"
			+ " \"self_teamer_list\": [{\"role_name\": \"Ayla\", \"role_level\": 2035}], \"attack_teamer_list\": [{\"role_name\": \"Garm\", \"role_level\": 58}]}";
		using (Game game = new Game())
		{
			Host.Click(Menu + "peakVsRank");
			Host.Run(0.1f);
			game.Server.Push(pair);
			Assert.True(Host.Until(() => Game.Shown("[1b241b]对战战队匹配成功，进入战斗倒计时：[ff0000]2s[-][-]")));
			// The pair push closes the ranking window that was open.
			Assert.False(Host.Shows("UIRoot/WindowUI/FactionVsRankWindow"));
			Assert.All(new[] { "Tigers", "Iron Wolves", "名称:Ayla", "等级:2转35级", "名称:Garm" }, text => Assert.True(Game.Shown(text), text));
			Host.Run(1.1f);
			Assert.True(Game.Shown("[1b241b]对战战队匹配成功，进入战斗倒计时：[ff0000]1s[-][-]"));
			// Once the countdown ends, the combat window is gone and pairData is cleared to null.
			Host.Run(2);
			Assert.False(Host.Shows("UIRoot/WindowUI/FactionVsCombatWindow"));
			Assert.Null(FactionVSData.pairData);
		}
	}

	[Fact]
	public void ResultPushShowsTheWinnerAndTheLoserWithTheirOwnIconsAndAsksForTheMatchsRounds()
	{
		using (Game game = new Game("{\"10101519\": [{\"id\": 50101519, \"promot_turns\": 8, \"fight_result\": 2, \"left_team_name\": \"Tigers\", \"right_team_name\": \"Iron Wolves\", \"win_team_name\": \"Tigers\", \"round_list\": [{\"turns\": 1, \"left_result\": 0, \"result\": 1}]}]}"))
		{
			// win_team_icon 0 and loss_team_icon 2 show as team_1 and team_3 in the two cells, the
			// icon index plus one.
			game.Server.Push("{\"id\": 80101503, \"promot_turns\": 8, \"left_team_id\": 7, \"right_team_id\": 8, \"win_team_icon\": 0, \"win_team_name\": \"Tigers\", \"loss_team_icon\": 2, \"loss_team_name\": \"Iron Wolves\"}");
			string window = "UIRoot/WindowUI/FactionVsResultWindow/content/";
			Assert.True(Host.Until(() => Host.Shows(window + "FactionMemberResultCell[1]/team_3")));
			Assert.True(Host.Shows(window + "FactionMemberResultCell[0]/team_1"));
			Assert.True(Game.Shown("战队:Tigers") && Game.Shown("战队:Iron Wolves"));

			// The result push makes the window request the match's rounds with its turns and both
			// team ids.
			Assert.True(Host.Until(() => game.Received("10101519 promot_turns=8 left_team_id=7 right_team_id=8")));
			game.Sync();
			Assert.True(Game.Shown("[ff0000]比赛结束[-]") && Game.Shown("8强") && Game.Shown("第1局"));
			// The round's left_result 0 and result 1 fill the second and fourth labels of row
			// item1.
			Assert.Equal(("负", "胜"), (Host.Label(window + "dragList/item1/Label[1]"), Host.Label(window + "dragList/item1/Label[3]")));
		}
	}

	[Fact]
	public void KnockoutAndPromotionPushesUpdateTheirPanelsWhoseIconsShowInTheirScenes()
	{
		// Scene 70101 and is_enroll 1 from these replies set which top-right icons show at the
		// end.
		using (Game game = new Game("{\"10100001\": [{\"id\": 50100001, \"scene_id\": 70101}, {\"id\": 80101509}], \"10101501\": [{\"id\": 50101501, \"is_enroll\": 1}]}"))
		{
			Assert.True(Host.Until(() => game.Received("10101501")));
			game.Sync();
			Host.Click(Menu + "peakVsEliminate");
			Host.Click(Menu + "peakVsPromot");
			game.Server.Push("{\"id\": 80101506, \"knock_max_loss\": 3, \"knock_loss_times\": 2, \"left_tick\": 60}");
			game.Sync();
			// Two of three allowed losses is not yet knockout; the third loss pushed below is.
			Assert.True(Game.Shown("已输场次2/3") && !Game.Shown("您的战队已被淘汰"));
			game.Server.Push("{\"id\": 80101506, \"knock_max_loss\": 3, \"knock_loss_times\": 3, \"left_tick\": 60}");
			game.Server.Push("{\"id\": 80101507, \"promot_turns\": 2, \"stop_turns\": 8}");
			game.Sync();
			// stop_turns 8 makes the promotion panel say the team missed the top 8, while
			// promot_turns 2 is in progress.
			Assert.True(Game.Shown("您的战队已被淘汰") && Game.Shown("正在进行冠军赛") && Game.Shown("您的战队未进入8强"));
			Host.Run(1.1f);
			// After a second, icon 100000044 shows and 100000045 does not.
			Assert.Equal((true, false), (Host.Shows(Menu + "100000044"), Host.Shows(Menu + "100000045")));
		}
	}

	[Fact]
	public void JoinRequestPushShowsTheTeamIconWhoseWindowAnswersRequestsAndInvites()
	{
		using (Game game = new Game("{\"10101505\": [{\"id\": 50101505, \"apply_list\": [{\"apply_id\": 31, \"role_name\": \"Dara\"}]}]}"))
		{
			// The join-request push shows icon1, and clicking it opens the request window.
			game.Server.Push("{\"id\": 80101501}");
			game.Sync();
			Host.Click("UIRoot/MainUI/MainPanel/IconPanel/icon1");
			Host.Run(0.1f);
			string tabs = "UIRoot/WindowUI/FactionVsRequestWindow/content/TabbedPane/";
			Host.Click(tabs + "tabs/RequestPanel");
			Assert.True(Host.Until(() => Host.Shows(tabs + "content/RequestPanel/dragList/item0/acceptButton")));
			Host.Click(tabs + "content/RequestPanel/dragList/item0/acceptButton");
			// Accepting sends apply_id 31 with reply=1, and then the list is fetched a second
			// time.
			Assert.True(Host.Until(() => game.Requests().Count(r => r == "10101505") == 2));
			Assert.True(game.Received("10101506 apply_id=31 reply=1"));

			Host.Click(tabs + "tabs/InvitePanel");
			Host.Run(0.1f);
			// The typed name is trimmed before the invite goes out.
			Host.Type(tabs + "content/InvitePanel/nameInput", " Cyra ");
			Host.Click(tabs + "content/InvitePanel/inviteButton");
			Assert.True(Host.Until(() => game.Received("10101511 role_name=Cyra")));
		}
	}
}
