/*
 * Tests the guild window: its info panel and hall tab, editing the introduction, recruiting,
 * leaving, members and log, the war and other-guild lists, the salary tip and the join-request
 * tab. Info builds the guild-info reply, taking post, level, intro, salary flag and recruit
 * cooldown as parameters. Open serves that reply with a role reply and waits until the name label
 * has left its placeholder text. The window gives post 1 the leader's powers, and Open names the
 * player Ayla only then, so she matches leader_name. OpenRequests adds a two-row first page of
 * join requests, opens the audit tab and waits for the second row.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FactionTests
{
	private const string Panel = "UIRoot/WindowUI/faction/content/FactionMainPanel/";
	private const string Tabs = Panel + "TabbedPane/";
	private const string Audit = Tabs + "content/FactionAudit/";

	private static string Info(int post, int lvl = 3, string intro = "", int salary = 0, int cooldown = 0)
	{
		// The fixed values produce the derived texts: 18 members against the 30 shown for level 3,
		// and 1200 of 5000 exp.
		return "{\"id\": 50200001, \"name\": \"Azure Tide\", \"leader_name\": \"Ayla\", \"lvl\": " + lvl + ", \"total_exp\": 5000, \"current_exp\": 1200, \"count\": 18, \"intro\": \"" + intro + "\", \"rank\": 4, \"post\": " + post + ", \"has_salary\": " + salary + ", \"left_recruit_time\": " + cooldown + "}";
	}

	/// <summary>The player Ayla opens the guild window; the guild info says whether she leads it.</summary>
	private static Game Open(int post, string replies = "")
	{
		// The nickname matches leader_name only when post is 1.
		Game game = new Game("{\"10100001\": [{\"id\": 50100001, \"nickname\": \"" + (post == 1 ? "Ayla" : "Cyra") + "\"}], \"10200001\": [" + Info(post) + "]" + replies + "}");
		Host.Click("UIRoot/MainUI/MainPanel/TopRight/faction");
		// Waits until nameLabel no longer reads "label", so the guild info has been applied.
		Assert.True(Host.Until(() => GameObject.Find(Panel + "nameLabel") != null && Host.Label(Panel + "nameLabel") != "label"));
		return game;
	}

	[Fact]
	public void GuildInfoFillsThePanelAndTheHall()
	{
		using (Game game = Open(1))
		{
			Assert.Equal(new[] { "军团名称: Azure Tide", "军团长: Ayla", "军团人数: 18/30", "军团排名: 4" },
				new[] { "nameLabel", "leaderNameLabel", "countLabel", "rankLabel" }.Select(n => Host.Label(Panel + n)));
			// The exp still needed is total minus current: 5000 − 1200 = 3800 to reach level 4.
			Assert.Equal("军团等级3级，还需3800经验升到4级", Host.Label(Tabs + "content/HallPanel/lvlTipsLabel"));
			Assert.Equal("1200/5000", Host.Label(Tabs + "content/HallPanel/ProgressBar/Label"));

			game.Server.Push(Info(1, 10));
			game.Sync();
			// At level 10 the tip says the top level is reached instead of giving an exp count.
			Assert.Equal("军团等级10级，已升到最高级", Host.Label(Tabs + "content/HallPanel/lvlTipsLabel"));
		}
	}

	[Fact]
	public void LeaderEditsTheIntroductionAndAnEmptyOneIsRefused()
	{
		using (Game game = Open(1))
		{
			// For the leader, an empty intro shows the click-to-enter prompt.
			Assert.Equal("点击此处输入军团公告", Host.Label(Panel + "ScrollContainer/content/introLabel"));
			Host.Click(Panel + "ScrollContainer/content/introLabel");
			Host.Run(0.2f);
			// Whitespace alone counts as empty after trimming: it raises an alert and sends no
			// request.
			Host.Type(Panel + "introInput", "   ");
			Host.Click(Panel + "editIntroBtn");
			Assert.Equal("公告内容不能为空", Host.Label("UIRoot/MainUI/OperateAlert"));

			// The text is trimmed and the banned word is masked, so "  no 外挂 here " is sent and
			// shown as "no ** here".
			Host.Type(Panel + "introInput", "  no 外挂 here ");
			Host.Click(Panel + "editIntroBtn");
			Assert.True(Host.Until(() => game.Received("10200009 intro=no ** here")));
			Assert.Equal("no ** here", Host.Label(Panel + "ScrollContainer/content/introLabel"));
			// The earlier whitespace-only edit sent nothing, so exactly one edit request exists.
			Assert.Single(game.Requests(), r => r.StartsWith("10200009"));

			game.Server.Push(Info(0));
			game.Sync();
			// Under post 0 an empty intro shows a blank label rather than the prompt.
			Assert.Equal("", Host.Label(Panel + "ScrollContainer/content/introLabel"));
		}
	}

	[Fact]
	public void OnlyTheLeaderRecruitsAndWaitsOutTheCooldown()
	{
		// The recruit request is served two replies: a 3-second cooldown and a guild info carrying
		// left_recruit_time 3.
		using (Game game = Open(1, ", \"10200007\": [{\"id\": 50200007, \"left_recruit_time\": 3}, " + Info(1, cooldown: 3) + "]"))
		{
			Button recruit = Host.Find(Panel + "recruitingBtn").GetComponent<Button>();
			Host.Click(Panel + "recruitingBtn");
			// The button disables on the click itself, before any reply arrives.
			Assert.False(recruit.enable);
			Assert.True(Host.Until(() => PlayerData.getInstance().data.factionVo.leftRecruitTime == 3));
			Assert.True(game.Received("10200007"));
			// After 2.5 of the 3 seconds the button is still disabled; 0.6 more passes 3 s and
			// enables it.
			Host.Run(2.5f);
			Assert.False(recruit.enable);
			Host.Run(0.6f);
			Assert.True(recruit.enable);
		}
		// Posts other than the leader's get no recruit button at all.
		using (Open(0))
			Assert.Null(GameObject.Find(Panel + "recruitingBtn"));
	}

	[Fact]
	public void TheLeaderCannotLeaveAndAMemberConfirmsLeaving()
	{
		using (Game game = Open(1))
		{
			Host.Click(Panel + "exitFactionBtn");
			Assert.Equal("军团长不能退出军团", Host.Label("UIRoot/MainUI/OperateAlert"));
			game.Sync();
			// The leader is refused locally, and no leave request is sent.
			Assert.DoesNotContain("10200008", game.Requests());
		}
		using (Game game = Open(0))
		{
			Host.Click(Panel + "exitFactionBtn");
			// A member must confirm in MyAlert before the leave request goes out.
			Assert.Equal("确定要退出军团吗？", Host.Label("UIRoot/WindowUI/MyAlert/Label"));
			Host.Click("UIRoot/WindowUI/MyAlert/okButton");
			Assert.True(Host.Until(() => game.Received("10200008")));
		}
	}

	[Fact]
	public void MembersAndLogListTheServersRowsAndTheMenuShowsAClickedMember()
	{
		string replies = ", \"10200002\": [{\"id\": 50200002, \"member_list\": [{\"name\": \"Borin\", \"lvl\": 2035, \"post\": 2, \"fighting\": 61000, \"online\": 0}, {\"name\": \"Cyra\", \"post\": 0}]}]"
			+ ", \"10200003\": [{\"id\": 50200003, \"log_list\": [\"Borin joined\", \"Cyra left\"]}]";
		using (Open(1, replies))
		{
			Host.Click(Tabs + "tabs/MemberManagerPanel");
			string rows = Tabs + "content/MemberManagerPanel/dragList/";
			Assert.True(Host.Until(() => GameObject.Find(rows + "item1") != null));
			// lvl 2035 renders as 2转35级, while post 2 and online 0 map to their rank and offline
			// labels; fighting shows as given.
			Assert.Equal(("Borin", "2转35级", "副团长", "61000", "离线", "Cyra"), (Host.Label(rows + "item0/nameLabel"), Host.Label(rows + "item0/lvLabel"), Host.Label(rows + "item0/postLabel"), Host.Label(rows + "item0/fightingLabel"), Host.Label(rows + "item0/onLineLabel"), Host.Label(rows + "item1/nameLabel")));

			Host.Click(rows + "item1");
			Assert.Equal("Cyra", Host.Label(Panel + "FactionMenu/nameLabel"));
			Host.Click(Tabs + "tabs/FactionLog");
			// Switching tabs hides the member menu.
			Assert.False(GameObject.Find(Panel + "FactionMenu").activeSelf);
			Assert.True(Host.Until(() => GameObject.Find(Tabs + "content/FactionLog/dragList/item1") != null));
			Assert.Equal("Cyra left", Host.Label(Tabs + "content/FactionLog/dragList/item1/Label"));
		}
	}

	[Fact]
	public void WarTabShowsTheConfigDescriptionAndOpensTheHegemonyRanking()
	{
		using (Open(1, ", \"10200011\": [{\"id\": 50200011, \"faction_list\": [{\"rank\": 1, \"name\": \"Iron Wolves\", \"leader_name\": \"Garm\", \"lvl\": 8, \"score\": 12800}]}]"))
		{
			Host.Click(Tabs + "tabs/FactionWar");
			Host.Run(0.1f);
			// The war description comes from config, so only its prefix is checked.
			Assert.StartsWith("军团争霸:", Host.Label(Tabs + "content/FactionWar/hegeDesc"));
			Host.Click(Tabs + "content/FactionWar/hegemonyRankBtn");
			string row = "UIRoot/WindowUI/FactionHegemontRankWindow/content/dragList/item0/";
			Assert.True(Host.Until(() => Host.Shows(row + "Label[4]")));
			Assert.Equal(("Iron Wolves", "12800"), (Host.Label(row + "Label[1]"), Host.Label(row + "Label[4]")));
		}
	}

	[Fact]
	public void OtherGuildsButtonListsTheServersGuilds()
	{
		using (Open(0, ", \"10200012\": [{\"id\": 50200012, \"faction_list\": [{\"rank\": 3, \"name\": \"Silver Oaks\", \"leader_name\": \"Hale\"}]}]"))
		{
			Host.Click(Panel + "otherFactionBtn");
			string row = "UIRoot/WindowUI/OtherFactionListWindow/content/dragList/item0/";
			Assert.True(Host.Until(() => Host.Shows(row + "Label[2]")));
			Assert.Equal(("Silver Oaks", "Hale"), (Host.Label(row + "Label[1]"), Host.Label(row + "Label[2]")));
		}
	}

	[Fact]
	public void SalaryTipFollowsTheGuildInfo()
	{
		using (Game game = Open(0))
		{
			GameObject tip = GameObject.Find(Tabs + "content/HallPanel/factionSalary/salaryTip");
			Assert.False(tip.activeSelf);
			game.Server.Push(Info(0, salary: 1));
			game.Sync();
			Assert.True(tip.activeSelf);
			game.Server.Push(Info(0));
			game.Sync();
			Assert.False(tip.activeSelf);
		}
	}

	/// <summary>
	/// The first page has two of two pages, with ids 101 and 102. The page-2 key has an empty reply
	/// list, so a page-2 request gets no canned reply and tests push their own.
	/// </summary>
	private const string Requests = ", \"10200004\": [{\"id\": 50200004, \"page_now\": 1, \"total_pages\": 2, \"apply_list\": [{\"id\": 101, \"vip\": 3, \"name\": \"Dara\", \"lv\": 2035, \"fighting\": 52000, \"online\": 1}, {\"id\": 102, \"name\": \"Eli\", \"lv\": 35, \"fighting\": 18000}]}], \"10200004 page=2\": []";

	private static string Row(int i, string label)
	{
		return Host.Label(Audit + "dragList/item" + i + "/" + label);
	}

	private static Game OpenRequests(int post)
	{
		Game game = Open(post, Requests);
		Host.Click(Tabs + "tabs/FactionAudit");
		Assert.True(Host.Until(() => Host.Shows(Audit + "dragList/item1/nameLabel")));
		return game;
	}

	[Fact]
	public void JoinRequestsAreListedAndAnswered()
	{
		using (Game game = OpenRequests(1))
		{
			Assert.True(game.Received("10200004 page=1"));
			// Dara's lv 2035 and online 1 give the turn-level and online texts; Eli's lv 35 shows
			// just the level, and his missing online field reads as offline.
			Assert.Equal(("Dara", "2转35级", "52000", "在线"), (Row(0, "nameLabel"), Row(0, "lvLabel"), Row(0, "fightingLabel"), Row(0, "onLineLabel")));
			Assert.Equal(("35级", "离线"), (Row(1, "lvLabel"), Row(1, "onLineLabel")));
			// Only the row that has vip set shows the vip mark.
			Assert.Equal((true, false), (Host.Shows(Audit + "dragList/item0/vip"), Host.Shows(Audit + "dragList/item1/vip")));

			// Clicking the same row's button twice still sends a single ids=[101] accept, as the
			// request list below shows.
			Host.Click(Audit + "dragList/item0/manBtn");
			Host.Click(Audit + "dragList/item0/manBtn");
			Host.Click(Audit + "oneBtn");
			Host.Click(Audit + "ignoreBtn");
			Assert.True(Host.Until(() => game.Received("10200006 ids=[101, 102]")));
			Assert.Equal(new[] { "10200005 ids=[101]", "10200005 ids=[101, 102]" }, game.Requests().Where(r => r.StartsWith("10200005")));

			// Four page-1 requests in all: the opening one and three more after the answers.
			Assert.True(Host.Until(() => game.Requests().Count(r => r == "10200004 page=1") == 4));
			game.Sync();
			Host.Drag(Audit + "dragList", 100);
			Assert.True(Host.Until(() => game.Received("10200004 page=2")));
			// A pushed answer reply while on page 2 empties the list and asks for page 2 again,
			// giving two page-2 requests.
			game.Server.Push("{\"id\": 50200005}");
			game.Sync();
			Assert.False(Host.Shows(Audit + "dragList/item0"));
			Assert.True(Host.Until(() => game.Requests().Count(r => r == "10200004 page=2") == 2));
		}
	}

	[Fact]
	public void JoinRequestPagesStopAtBothEnds()
	{
		using (Game game = OpenRequests(1))
		{
			// A backward drag on page 1 only raises the first-page alert.
			Host.Drag(Audit + "dragList", -100);
			Assert.Equal("已经是第一页了", Host.Label("UIRoot/MainUI/OperateAlert"));
			Host.Drag(Audit + "dragList", 100);
			Assert.True(Host.Until(() => game.Received("10200004 page=2")));

			// Pushing page 2 of 2 replaces the rows, so Fenn is item0 and the next forward drag is
			// refused without a request.
			game.Server.Push("{\"id\": 50200004, \"page_now\": 2, \"total_pages\": 2, \"apply_list\": [{\"id\": 103, \"name\": \"Fenn\"}]}");
			game.Sync();
			Assert.Equal("Fenn", Row(0, "nameLabel"));
			Host.Drag(Audit + "dragList", 100);
			Assert.Equal("已经是最后一页了", Host.Label("UIRoot/MainUI/OperateAlert"));
			game.Sync();
			Assert.Single(game.Requests(), r => r == "10200004 page=2");
		}
	}

	[Fact]
	public void JoinRequestButtonsFollowThePlayersPost()
	{
		// Post 0 sees none of the answer or auto-accept buttons.
		using (OpenRequests(0))
			Assert.DoesNotContain(new[] { "oneBtn", "ignoreBtn", "autoAcceptBtn", "dragList/item0/manBtn" }, b => Host.Shows(Audit + b));
		using (OpenRequests(1))
		{
			Recorder menu = new Recorder("menuOpen");
			int windows = DataUtils.getWindowUIGo.transform.childCount;
			Host.Click(Audit + "autoAcceptBtn");
			Host.Run(0.1f);
			Assert.Equal("FactionAutoAcceptWindow", ((ModuleParam)Assert.Single(menu.Bodies)).moduleName);
			// The click sends a menuOpen for FactionAutoAcceptWindow but adds no child under the
			// window root.
			Assert.Equal(windows, DataUtils.getWindowUIGo.transform.childCount);
		}
		using (OpenRequests(2))
		{
			Host.Click(Audit + "autoAcceptBtn");
			// Post 2 sees the button but gets the leader-only alert.
			Assert.Equal("只有军团长可以设置自动审核", Host.Label("UIRoot/MainUI/OperateAlert"));
		}
	}
}
