using System.Linq;
using Xunit;

public class MailTests
{
	private const string Mails = "{\"10600001\": [{\"id\": 50600001, \"mail_list\": ["
		+ "{\"mail_id\": 1, \"mail_time\": 100, \"has_read\": 1, \"left_minute\": 9}, {\"mail_id\": 2, \"mail_time\": 300, \"mail_title\": \"Guild war\", \"left_minute\": 9},"
		+ " {\"mail_id\": 3, \"mail_time\": 200, \"has_read\": 1, \"has_attach\": 1, \"left_minute\": 9}, {\"mail_id\": 4, \"mail_time\": 400, \"has_attach\": 1, \"left_minute\": 9}]}],"
		+ " \"10600002 mail_id=2\": [{\"id\": 50600002, \"mail_id\": 2, \"left_minute\": 9, \"mail_content\": \"War at 20:00\"}]}";

	private static long[] Ids()
	{
		return MailDataCenter.allMail.Select(m => m.mail_id).ToArray();
	}

	private static Game Open()
	{
		Game game = new Game(Mails);
		Host.Click("UIRoot/MainUI/MainPanel/TopRight/mail");
		Assert.True(Host.Until(() => Host.Shows("UIRoot/WindowUI/mail/content/list/mailItem[3]")));
		return game;
	}

	[Fact]
	public void MailIsListedUnreadFirstAndAClickedOneIsReadAndMoved()
	{
		using (Game game = Open())
		{
			Assert.True(game.Received("10600001"));
			Assert.Equal(new long[] { 4, 2, 3, 1 }, Ids());
			Assert.Equal(("Guild war", "未读"), (Host.Label("UIRoot/WindowUI/mail/content/list/mailItem[1]/title"), Host.Label("UIRoot/WindowUI/mail/content/list/mailItem[1]/read")));

			Host.Click("UIRoot/WindowUI/mail/content/list/mailItem[1]");
			Assert.True(Host.Until(() => Host.Label("UIRoot/WindowUI/mail/content/mailContent") == "War at 20:00"));
			Assert.Equal(new long[] { 4, 2, 3, 1 }, Ids());
			Assert.Equal("已读", Host.Label("UIRoot/WindowUI/mail/content/list/mailItem[1]/read"));
			Assert.Equal(2, MailDataCenter.haveRead[0].mail_id);
		}
	}

	[Fact]
	public void AttachmentAndDeleteRepliesChangeTheList()
	{
		using (Game game = Open())
		{
			AppFacade.getInstance().SendNotification("sSubmitAttachment", 4L);
			Assert.True(Host.Until(() => game.Received("10600003 mail_id=4")));
			game.Sync();
			Assert.Equal((0, 1), (MailDataCenter.allMail.Single(m => m.mail_id == 4).has_attach, MailDataCenter.allMail.Single(m => m.mail_id == 4).has_read));
			AppFacade.getInstance().SendNotification("sSubmitAllAttachment");
			Assert.True(Host.Until(() => game.Received("10600004")));
			game.Sync();
			Assert.DoesNotContain(MailDataCenter.allMail, m => m.has_attach == 1);
			Assert.Equal("", Host.Label("UIRoot/WindowUI/mail/content/list/mailItem[2]/attach"));

			AppFacade.getInstance().SendNotification("sDeleteMail", new deleteMailVO { type = deleteMailVO.ONE, mailId = 1 });
			Assert.True(Host.Until(() => game.Received("10600005 delete_type=1 mail_id=1")));
			game.Sync();
			Assert.Equal(new long[] { 2, 4, 3 }, Ids());
			game.Server.Push("{\"id\": 50600002, \"mail_id\": 2, \"left_minute\": 0}");
			game.Sync();
			Assert.Equal(new long[] { 4, 3 }, Ids());
			AppFacade.getInstance().SendNotification("sDeleteMail", new deleteMailVO { type = deleteMailVO.READ });
			Assert.True(Host.Until(() => game.Received("10600005 delete_type=2 mail_id=0")));
			game.Sync();
			Assert.Empty(Ids());
			Assert.False(Host.Shows("UIRoot/WindowUI/mail/content/list/mailItem"));
		}
	}

	[Fact]
	public void DeletingAllAndSendingReachTheServer()
	{
		using (Game game = Open())
		{
			AppFacade.getInstance().SendNotification("sDeleteMail", new deleteMailVO { type = deleteMailVO.ALL });
			Assert.True(Host.Until(() => game.Received("10600005 delete_type=3 mail_id=0")));
			game.Sync();
			Assert.Empty(Ids());
			AppFacade.getInstance().SendNotification("sSendMail", new MailInfoVO { role_name = "Cyra", mail_title = "Hi", mail_content = "See you", gold = 1, copper = 200 });
			Assert.True(Host.Until(() => game.Received("10600006 role_name=Cyra mail_title=Hi mail_content=See you gold=1 coupon=0 copper=200 bind_copper=0")));
		}
	}
}
