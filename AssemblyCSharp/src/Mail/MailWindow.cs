using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// The mail window: its AllMailPanel tab asks for the mail, and it lists MailDataCenter.allMail
/// from index, a page of MailItemPrb rows; a row's click asks for that mail's content. The open
/// mail's attachment can be taken and the mail deleted; under the list, all attachments taken and
/// the read or all mail deleted; beside it, a mail written and sent.
/// </summary>
public class MailWindow : Window
{
	public static MailWindow instance;
	/// <summary>The first mail the list shows.</summary>
	public int index;
	private const int rowsShown = 8;
	private GameObject list;
	private UILabel contentLabel;
	private readonly List<GameObject> rows = new List<GameObject>();
	/// <summary>The mail whose content is shown.</summary>
	private long openMail;
	private Button takeButton;
	private Button deleteButton;

	protected override void OnStart()
	{
		instance = this;
		setSize(700, 520);
		name = "mail";
		list = UICreate.createGameObject(content, 20, -80);
		list.name = "list";
		contentLabel = UICreate.createLabel(content, "", 380, -80, 300, 300);
		contentLabel.name = "mailContent";
		takeButton = createButton("提取附件", "takeButton", 430, -300, go => AppFacade.getInstance().SendNotification("sSubmitAttachment", openMail));
		deleteButton = createButton("删除", "deleteButton", 550, -300,
			go => AppFacade.getInstance().SendNotification("sDeleteMail", new deleteMailVO { type = deleteMailVO.ONE, mailId = openMail }));
		takeButton.gameObject.SetActive(false);
		deleteButton.gameObject.SetActive(false);
		createButton("全部提取", "takeAllButton", 70, -420, go => AppFacade.getInstance().SendNotification("sSubmitAllAttachment"));
		createButton("删除已读", "deleteReadButton", 180, -420, go => AppFacade.getInstance().SendNotification("sDeleteMail", new deleteMailVO { type = deleteMailVO.READ }));
		createButton("全部删除", "deleteAllButton", 290, -420, go => AppFacade.getInstance().SendNotification("sDeleteMail", new deleteMailVO { type = deleteMailVO.ALL }));
		createButton("上一页", "previousButton", 70, -470, go => page(-rowsShown));
		createButton("下一页", "nextButton", 180, -470, go => page(rowsShown));
		TextArea receiver = createInput("receiverInput", -350);
		TextArea title = createInput("titleInput", -390);
		TextArea text = createInput("contentInput", -430);
		createButton("发送", "sendButton", 620, -470, go => AppFacade.getInstance().SendNotification("sSendMail",
			new MailInfoVO { role_name = receiver.getText(), mail_title = title.getText(), mail_content = text.getText() }));
		AppFacade.getInstance().RegisterMediator(new MailMediator(this));
		TabbedPane tabbed = UICreate.createTabbedPane(content);
		tabbed.appendTab<AllMailPanel>();
		tabbed.selectedIndex = 0;
	}

	private Button createButton(string text, string name, int x, int y, UIEventListener.VoidDelegate onClick)
	{
		Button button = UICreate.createButton(content, text, x, y, 100, 40);
		button.name = name;
		button.onClick = onClick;
		return button;
	}

	private TextArea createInput(string name, int y)
	{
		TextArea input = UICreate.createArea(content, 380, y, 300, 30);
		input.name = name;
		return input;
	}

	/// <summary>The list a page on or back; it stays at the first and the last page.</summary>
	private void page(int rowsMoved)
	{
		if (index + rowsMoved >= 0 && index + rowsMoved < MailDataCenter.allMail.Count)
		{
			index += rowsMoved;
			showList();
		}
	}

	public void showList()
	{
		foreach (GameObject row in rows)
			MailItemPool.PoolObject(row);
		rows.Clear();
		for (int i = index; i < MailDataCenter.allMail.Count && i < index + rowsShown; i++)
		{
			GameObject row = MailItemPool.getMailPrefabs();
			row.transform.parent = list.transform;
			row.transform.localPosition = new Vector3(0, -40 * (i - index));
			row.GetComponent<MailItemPrb>().setData(MailDataCenter.allMail[i]);
			rows.Add(row);
		}
		takeButton.gameObject.SetActive(MailDataCenter.isOneHaveFJ(openMail));
		deleteButton.gameObject.SetActive(MailDataCenter.allMail.Exists(m => m.mail_id == openMail));
	}

	public void showContent(Proto50600002 mail)
	{
		openMail = mail.mail_id;
		contentLabel.text = mail.mail_content;
	}

	public override void destroy()
	{
		foreach (GameObject row in rows)
			MailItemPool.PoolObject(row);
		AppFacade.getInstance().RemoveMediator(MailMediator.NAME);
		base.destroy();
	}
}

/// <summary>A mail's row: its title and sender, whether it is read, and whether it has attachments.</summary>
public class MailItemPrb : MonoBehaviour
{
	private ProtoMailInfo mail;
	private UILabel title;
	private UILabel sender;
	private UILabel readMark;
	private UILabel attachMark;

	public void setData(ProtoMailInfo mail)
	{
		if (title == null)
		{
			name = "mailItem";
			title = UICreate.createLabel(gameObject, "", 0, 0, 160, 30);
			title.name = "title";
			sender = UICreate.createLabel(gameObject, "", 170, 0);
			sender.name = "sender";
			readMark = UICreate.createLabel(gameObject, "", 280, 0, 40, 30);
			readMark.name = "read";
			attachMark = UICreate.createLabel(gameObject, "", 320, 0, 40, 30);
			attachMark.name = "attach";
			gameObject.AddComponent<BoxCollider>().size = new Vector3(340, 36, 0);
		}
		this.mail = mail;
		title.text = mail.mail_title;
		sender.text = mail.role_name;
		readMark.text = mail.has_read == (int)MailReadEnum.HaveRead ? "已读" : "未读";
		attachMark.text = mail.has_attach == (int)MailAttachEnum.HaveAttach ? "附件" : "";
	}

	private void OnClick()
	{
		AppFacade.getInstance().SendNotification("sMailDetailInfo", mail.mail_id);
	}
}

public class MailMediator : Mediator
{
	public new const string NAME = "MailMediator";

	public MailMediator(MailWindow window) : base(NAME, window)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rMailList", "rMailContent" };
	}

	public override void HandleNotification(INotification notification)
	{
		MailWindow window = ViewComponent as MailWindow;
		if (notification.Name == "rMailList")
			window.showList();
		else
			window.showContent(notification.Body as Proto50600002);
	}
}

/// <summary>
/// Sends the mail requests; each reply goes through the MailDataCenter method made for it, and
/// the window is told that the mail changed. The attachment and delete replies apply to the mail
/// the request named.
/// </summary>
public class MailProxy : Proxy
{
	public static string NAME = "MailProxy";
	private IConnection connection;
	private long attachmentMail;
	private deleteMailVO deleting;

	public MailProxy() : base(NAME)
	{
		connection = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50600001", data => changed(data, () => MailDataCenter.arrSortAll(MsgUtil.reply<Proto50600001>(data).mail_list)));
		MsgUtil.addEventListener("50600002", data => changed(data, () =>
		{
			Proto50600002 res = MsgUtil.reply<Proto50600002>(data);
			MailDataCenter.readMail(res.mail_id, res.left_minute);
			SendNotification("rMailContent", res);
		}));
		MsgUtil.addEventListener("50600003", data => changed(data, () => MailDataCenter.extractOneMail(attachmentMail)));
		MsgUtil.addEventListener("50600004", data => changed(data, MailDataCenter.extractAllMail));
		MsgUtil.addEventListener("50600005", data => changed(data, delete));
	}

	/// <summary>On success the reply changes the mail, and the window shows the change.</summary>
	private void changed(object data, System.Action change)
	{
		if (((ByteCode)data).getErrorCode() != 0)
			return;
		change();
		SendNotification("rMailList");
	}

	private void delete()
	{
		if (deleting.type == deleteMailVO.ONE)
			MailDataCenter.delteOneMail(deleting.mailId);
		else if (deleting.type == deleteMailVO.READ)
			MailDataCenter.deleteReadMail();
		else
			MailDataCenter.deleteAllMail();
	}

	public void sMailList()
	{
		connection.sendMsg(new BaseCmd(10600001));
	}

	public void sMailDetailInfo(long mailId)
	{
		Proto10600002 req = new Proto10600002();
		req.mail_id = mailId;
		connection.sendMsg(req);
	}

	public void sSubmitAttachment(long mailId)
	{
		attachmentMail = mailId;
		Proto10600003 req = new Proto10600003();
		req.mail_id = mailId;
		connection.sendMsg(req);
	}

	public void sSubmitAllAttachment()
	{
		connection.sendMsg(new BaseCmd(10600004));
	}

	public void sDeleteMail(deleteMailVO vo)
	{
		deleting = vo;
		Proto10600005 req = new Proto10600005();
		req.delete_type = vo.type;
		req.mail_id = vo.mailId;
		connection.sendMsg(req);
	}

	public void sSendMail(MailInfoVO vo)
	{
		Proto10600006 req = new Proto10600006();
		req.role_name = vo.role_name;
		req.mail_title = vo.mail_title;
		req.mail_content = vo.mail_content;
		req.gold = vo.gold;
		req.coupon = vo.coupon;
		req.copper = vo.copper;
		req.bind_copper = vo.bind_copper;
		connection.sendMsg(req);
	}
}

/// <summary>What to delete: one mail (its mailId), the read ones, or all.</summary>
public class deleteMailVO
{
	public const int ONE = 1;
	public const int READ = 2;
	public const int ALL = 3;
	public int type;
	public long mailId;
}

public enum MailReadEnum
{
	NoRead = 0,
	HaveRead = 1
}

public enum MailAttachEnum
{
	NoAttach = 0,
	HaveAttach = 1
}
