/*
 * Drives the mail window through the host against replies keyed by request text, checking both the
 * order of MailDataCenter.allMail and what the window's rows, labels and buttons show. Open starts
 * a Game with a replies table and opens the window, and Click waits for the request on the server
 * and then, through Sync, for the client's handling of its reply. Each test owns one Game in a
 * using block, so the server stops and the loop resets before the next test.
 */
using System.Linq;
using Xunit;

public class MailTests
{
	private const string Window = "UIRoot/WindowUI/mail/content/";
	/// <summary>
	/// Four mails: 2 and 4 are unread, 1 and 3 are read, 3 and 4 carry attachments, and their times
	/// run from 100 to 400. The reply to opening mail 1 has left_minute 0.
	/// </summary>
	private const string Mails = "{\"10600001\": [{\"id\": 50600001, \"mail_list\": ["
		+ "{\"mail_id\": 1, \"mail_time\": 100, \"has_read\": 1, \"left_minute\": 9}, {\"mail_id\": 2, \"mail_time\": 300, \"mail_title\": \"Guild war\", \"left_minute\": 9},"
		+ " {\"mail_id\": 3, \"mail_time\": 200, \"has_read\": 1, \"has_attach\": 1, \"left_minute\": 9}, {\"mail_id\": 4, \"mail_time\": 400, \"has_attach\": 1, \"left_minute\": 9}]}],"
		+ " \"10600002 mail_id=1\": [{\"id\": 50600002, \"mail_id\": 1, \"left_minute\": 0}],"
		+ " \"10600002 mail_id=2\": [{\"id\": 50600002, \"mail_id\": 2, \"left_minute\": 9, \"mail_content\": \"War at 20:00\"}],"
		+ " \"10600002 mail_id=4\": [{\"id\": 50600002, \"mail_id\": 4, \"left_minute\": 9}]}";

	private static long[] Ids()
	{
		return MailDataCenter.allMail.Select(m => m.mail_id).ToArray();
	}

	private static Game Open(string replies = Mails)
	{
		Game game = new Game(replies);
		Host.Click("UIRoot/MainUI/MainPanel/TopRight/mail");
		// Waiting for the fourth row means four mails are listed before any test starts.
		Assert.True(Host.Until(() => Host.Shows(Window + "list/mailItem[3]")));
		return game;
	}

	/// <summary>Clicks the control and waits until the server has the request and the client its reply.</summary>
	private static void Click(Game game, string control, string request)
	{
		Host.Click(Window + control);
		Assert.True(Host.Until(() => game.Received(request)));
		game.Sync();
	}

	[Fact]
	public void MailIsListedUnreadFirstAndAClickedOneIsReadAndMoved()
	{
		using (Game game = Open())
		{
			Assert.True(game.Received("10600001"));
			// Unread mails come first and the newest first within each group: 4 (time 400) before
			// 2 (300), then read 3 (200) before 1 (100).
			Assert.Equal(new long[] { 4, 2, 3, 1 }, Ids());
			Assert.Equal(("Guild war", "未读"), (Host.Label(Window + "list/mailItem[1]/title"), Host.Label(Window + "list/mailItem[1]/read")));

			Host.Click(Window + "list/mailItem[1]");
			Assert.True(Host.Until(() => Host.Label(Window + "mailContent") == "War at 20:00"));
			// Reading mail 2 leaves the order as it was, while its row's read label changes and it
			// heads haveRead.
			Assert.Equal(new long[] { 4, 2, 3, 1 }, Ids());
			Assert.Equal("已读", Host.Label(Window + "list/mailItem[1]/read"));
			Assert.Equal(2, MailDataCenter.haveRead[0].mail_id);
		}
	}

	[Fact]
	public void TheOpenMailsAttachmentIsTakenAndItIsDeletedAndTheListTakesAllAndDeletesTheReadOnes()
	{
		using (Game game = Open())
		{
			Click(game, "list/mailItem[0]", "10600002 mail_id=4");
			// Once read, mail 4 drops behind the still unread mail 2 but stays ahead of the older
			// read mails 3 and 1.
			Assert.Equal(new long[] { 2, 4, 3, 1 }, Ids());
			Click(game, "takeButton", "10600003 mail_id=4");
			Assert.Equal((0, false), (MailDataCenter.allMail.Single(m => m.mail_id == 4).has_attach, Host.Shows(Window + "takeButton")));
			Click(game, "takeAllButton", "10600004");
			Assert.DoesNotContain(MailDataCenter.allMail, m => m.has_attach == 1);
			Assert.Equal("", Host.Label(Window + "list/mailItem[2]/attach"));

			Click(game, "deleteButton", "10600005 delete_type=1 mail_id=4");
			Assert.Equal(new long[] { 2, 3, 1 }, Ids());
			Assert.False(Host.Shows(Window + "deleteButton"));
			// Row 2 is now mail 1, whose reply carries left_minute 0, so opening it removes it
			// from the list.
			Click(game, "list/mailItem[2]", "10600002 mail_id=1");
			Assert.Equal(new long[] { 2, 3 }, Ids());
			Assert.False(Host.Shows(Window + "deleteButton"));
			// delete_type 2 with mail id 0 removes every read mail, here 3, leaving only the
			// unread 2.
			Click(game, "deleteReadButton", "10600005 delete_type=2 mail_id=0");
			Assert.Equal(new long[] { 2 }, Ids());
			Assert.False(Host.Shows(Window + "list/mailItem[1]"));
		}
	}

	[Fact]
	public void DeletingAllAndAWrittenMailAreClickedThrough()
	{
		using (Game game = Open())
		{
			Click(game, "deleteAllButton", "10600005 delete_type=3 mail_id=0");
			Assert.Empty(Ids());
			Assert.False(Host.Shows(Window + "list/mailItem"));
			Host.Type(Window + "receiverInput", "Cyra");
			Host.Type(Window + "titleInput", "Hi");
			Host.Type(Window + "contentInput", "See you");
			// Money fields left untouched go out as 0 in the request.
			Click(game, "sendButton", "10600006 role_name=Cyra mail_title=Hi mail_content=See you gold=0 coupon=0 copper=0 bind_copper=0");
		}
	}

	[Fact]
	public void PagesGoOnByTheRowsShownAndStopAtTheEnds()
	{
		// Ten unread mails with times 100 to 1000, so they list newest first, from Mail 10 down to
		// Mail 1.
		string mails = string.Join(", ", Enumerable.Range(1, 10).Select(i => "{\"mail_id\": " + i + ", \"mail_time\": " + i * 100 + ", \"mail_title\": \"Mail " + i + "\", \"left_minute\": 9}"));
		using (Open("{\"10600001\": [{\"id\": 50600001, \"mail_list\": [" + mails + "]}]}"))
		{
			// A page holds eight rows (Mail 10 to Mail 3), so Next shows the last two and leaves
			// row 2 empty; a second Next at the end changes nothing, and Previous likewise stops
			// at the first page.
			Host.Click(Window + "nextButton");
			Assert.Equal(("Mail 2", "Mail 1", false), (Host.Label(Window + "list/mailItem[0]/title"), Host.Label(Window + "list/mailItem[1]/title"), Host.Shows(Window + "list/mailItem[2]")));
			Host.Click(Window + "nextButton");
			Assert.Equal("Mail 2", Host.Label(Window + "list/mailItem[0]/title"));
			Host.Click(Window + "previousButton");
			Assert.Equal(("Mail 10", "Mail 3"), (Host.Label(Window + "list/mailItem[0]/title"), Host.Label(Window + "list/mailItem[7]/title")));
			Host.Click(Window + "previousButton");
			Assert.Equal("Mail 10", Host.Label(Window + "list/mailItem[0]/title"));
		}
	}
}
