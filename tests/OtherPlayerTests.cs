/*
 * Opens another player's window for role 9 through a menuOpen notification and checks that the
 * replies to the info and pet requests fill its labels, sprites and skill rows. After the first
 * reply the server pushes more replies unasked, and Sync makes sure the client has handled them
 * before the labels are checked. Each test ends by reopening its tab and asserting that its
 * request went out only once.
 */
using System.Linq;
using Proto;
using UnityEngine;
using Xunit;

public class OtherPlayerTests
{
	private const string Tabs = "UIRoot/WindowUI/otherPlayer/content/TabbedPane/";

	private static Game Open(string replies)
	{
		Game game = new Game(replies);
		// Role id 9 in the ModuleParam is what the reply keys' role_id=9 match; the short run lets
		// the window build before a test looks at it.
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayer", 0, 0, 9L));
		Host.Run(0.1f);
		return game;
	}

	/// <summary>
	/// Builds one 50100156 reply; level, career and league vary so that a pushed reply can change
	/// just those labels. The second skill has no skill_level.
	/// </summary>
	private static string Info(int level, int career, long league)
	{
		return "{\"id\": 50100156, \"attack_lower\": 820, \"attack_upper\": 960, \"level\": " + level + ", \"career\": " + career + ", \"vip_status\": 2, \"league_id\": " + league
			+ ", \"league_name\": \"Azure Tide\", \"fight_force\": 98000, \"skill_list\": [{\"skill_id\": 1001, \"skill_level\": 5}, {\"skill_id\": 1002}]}";
	}

	[Fact]
	public void PlayerInfoIsAskedOnceAndFillsTheLabels()
	{
		using (Game game = Open("{\"10100156 role_id=9\": [" + Info(2035, 1, 0) + "]}"))
		{
			Assert.True(Host.Until(() => Game.Shown("攻击: 820-960")));
			// Level 2035 is shown split into 2 and 35, while 999 below is shown whole; league 0
			// shows a fixed text instead of the league name.
			Assert.True(Game.Shown("等级: 2转35级") && Game.Shown("职业: 战士") && Game.Shown("军团: 无") && Game.Shown("98000"));
			Assert.Equal("vip2", Host.Find(Tabs + "content/OtherPlayerPanel/GameObject/vipSprite/vip").GetComponent<UISprite>().spriteName);
			Assert.Equal(("烈焰斩", "冰霜新星"), (Host.Label(Tabs + "content/OtherPlayerPanel/GameObject/skill1001/Label[0]"), Host.Label(Tabs + "content/OtherPlayerPanel/GameObject/skill1002/Label[0]")));

			game.Server.Push(Info(999, 2, 5));
			game.Sync();
			Assert.True(Game.Shown("等级: 999级") && Game.Shown("职业: 法师") && Game.Shown("军团: Azure Tide"));
			game.Server.Push(Info(999, 3, 5));
			game.Sync();
			Assert.True(Game.Shown("职业: 弓手"));

			Host.Click(Tabs + "tabs/OtherPlayerPanel");
			game.Sync();
			Assert.Single(game.Requests(), r => r.StartsWith("10100156"));
		}
	}

	[Fact]
	public void PetAndMountComeFromTheReplyAndTheConfigs()
	{
		string pet = "{\"id\": 50100031, \"beast_name\": \"Ember\", \"beast_sort\": 1, \"beast_level\": 40, \"beast_force\": 12000, \"ability\": 320, \"growth\": 2, \"sky_soul\": 19, \"earth_soul\": 8, \"life_soul\": 0,"
			+ " \"attack\": 560, \"skill_set\": [{\"skill_id\": 2001, \"skill_level\": 4}, {\"skill_id\": 2002, \"skill_level\": 2}], \"mount_grade\": 3, \"mount_shape\": 600000010}";
		using (Game game = Open("{\"10100031 role_id=9\": [" + pet + "]}"))
		{
			Host.Click(Tabs + "tabs/OtherCutePanel");
			Assert.True(Host.Until(() => Game.Shown("资质:320")));
			Assert.True(Game.Shown("成长:2") && Game.Shown("40级") && Game.Shown("战力:12000") && Game.Shown("[cc00ff]Ember") && Game.Shown("560"));
			Assert.True(Game.Shown("20") && Game.Shown("10") && Game.Shown("4"));
			Assert.True(Game.Shown("三阶") && Game.Shown("白虎") && Game.Shown("[3b270c]速度: 15%") && Game.Shown("[3b270c]闪避: 30"));
			Assert.Equal(("撕咬", "Lv.2"), (Host.Label(Tabs + "content/OtherCutePanel/dragList/item0/nameLabel"), Host.Label(Tabs + "content/OtherCutePanel/dragList/item1/levelLabel")));

			string stars = Tabs + "content/OtherCutePanel/content/Tempfeather";
			// Substring(11) keeps each sprite name past its first 11 characters: the first three
			// of eight stars end in 3 and the other five in 2.
			Assert.Equal(new[] { "3", "3", "3", "2", "2", "2", "2", "2" }, Enumerable.Range(0, 8).Select(i => Host.Find(stars + i).GetComponent<UISprite>().spriteName.Substring(11)));
			// Star 8 is shown and star 16 is not; a life_soul of 0 shows a fixed text.
			Assert.Equal((false, true, "无"), (Host.Shows(stars + "16"), Host.Shows(stars + "8"), Host.Label(Tabs + "content/OtherCutePanel/imgConteng/currentProperty/lifeSoulText")));

			OtherCutePanel panel = Host.Find(Tabs + "content/OtherCutePanel").GetComponent<OtherCutePanel>();
			Assert.True(Host.Until(() => panel.petModel != null));
			GameObject model = panel.petModel;
			game.Server.Push(pet);
			game.Sync();
			Host.Run(0.1f);
			// Pushing the same pet again keeps the model object already loaded instead of making a
			// new one.
			Assert.Same(model, panel.petModel);
			Host.Click(Tabs + "tabs/OtherCutePanel");
			game.Sync();
			Assert.Single(game.Requests(), r => r.StartsWith("10100031"));
		}
	}
}
