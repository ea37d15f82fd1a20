using System;
using System.Collections;
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>The bracket window's mediator.</summary>
public class FactionVSMediator : Mediator
{
	public new const string NAME = "FactionVSMediator";

	public FactionVSMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}
}

/// <summary>A team's name and icon over its members in the combat window.</summary>
public class FactionTeamTitle : MonoBehaviour
{
	public void setData(ProtoPairTeam team)
	{
		UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionVS", "team_" + (team.team_icon + 1), "uiatlas"), -40, 0);
		UICreate.createNormalLabel(gameObject, team.team_name, 0, 10, 200, 30, 22).name = "teamName";
	}
}

/// <summary>One of the player's bets: its round, the team and the copper.</summary>
public class MyBidListCell : DragListCell
{
	private UILabel lblRound;
	private UILabel lblDetail;

	protected override void createChildren()
	{
		base.createChildren();
		lblRound = UICreate.createNormalLabel(gameObject, "", -250, 8);
		lblRound.name = "lblRound";
		lblDetail = UICreate.createNormalLabel(gameObject, "", -40, 8, 400, 30, 20);
		lblDetail.name = "lblDetail";
	}

	protected override void setData(object data)
	{
		ProtoBet bet = data as ProtoBet;
		lblRound.text = FactionVSData.roundName(bet.promot_turns);
		lblDetail.text = string.Format("{0} {1}铜钱", bet.team_name, bet.copper);
	}
}

/// <summary>A row of another guild's list.</summary>
public class OtherFactionListCell : DragListCell
{
	private UILabel label;

	protected override void createChildren()
	{
		base.createChildren();
		label = UICreate.createNormalLabel(gameObject, "", -300, 8, 600, 30, 20);
	}

	protected override void setData(object data)
	{
		label.text = Convert.ToString(data);
	}
}

/// <summary>The request window's tab that invites a player by role name.</summary>
public class InvitePanel : MonoBehaviour, ITabbed
{
	private TextArea nameInput;

	private void Start()
	{
		nameInput = UICreate.createArea(gameObject, 150, -80, 300, 40);
		nameInput.name = "nameInput";
		Button invite = UICreate.createButton(gameObject, "邀请", 350, -150, 120, 50);
		invite.name = "inviteButton";
		invite.onClick = go => AppFacade.getInstance().SendNotification("sPeakInvite", nameInput.getText().Trim());
	}

	public void init()
	{
	}

	public void dispose()
	{
	}

	public bool isCreated()
	{
		return nameInput != null;
	}

	public string getTitle()
	{
		return "邀请入队";
	}

	public string getEnglishTitle()
	{
		return "InvitePanel";
	}
}

/// <summary>The request window's tab of the players asking to join: showing it asks for them.</summary>
public class RequestPanel : MonoBehaviour, ITabbed
{
	private DragList dragList;

	public void setData(Proto50101505 body)
	{
		if (dragList == null)
		{
			dragList = new DragList(gameObject, new Vector4(0, -20, 640, 300), DragList.Horizontal, "dragList");
			dragList.setCell<RequestListCell>(40, 640, 1, 1, 0, 0);
		}
		dragList.setListData(new List<object>(body.apply_list));
	}

	public void init()
	{
		AppFacade.getInstance().SendNotification("sPeakRequestList");
	}

	public void dispose()
	{
	}

	public bool isCreated()
	{
		return dragList != null;
	}

	public string getTitle()
	{
		return "入队申请";
	}

	public string getEnglishTitle()
	{
		return "RequestPanel";
	}
}

/// <summary>A player asking to join, with accept and refuse.</summary>
public class RequestListCell : DragListCell
{
	private ProtoTeamApply apply;
	private UILabel lblName;

	protected override void createChildren()
	{
		base.createChildren();
		lblName = UICreate.createNormalLabel(gameObject, "", 0, 0, 360, 30, 20);
		lblName.name = "lblName";
		Button accept = UICreate.createButton(gameObject, "同意", 420, 0, 90, 36);
		accept.name = "acceptButton";
		accept.onClick = go => answer(1);
		Button refuse = UICreate.createButton(gameObject, "拒绝", 530, 0, 90, 36);
		refuse.name = "refuseButton";
		refuse.onClick = go => answer(0);
	}

	protected override void setData(object data)
	{
		apply = data as ProtoTeamApply;
		lblName.text = string.Format("{0}  {1}级  战斗力:{2}", apply.role_name, apply.role_level, apply.role_force);
	}

	private void answer(int reply)
	{
		AppFacade.getInstance().SendNotification("sPeakResponseJoinTeam", new List<object> { apply.apply_id, reply });
	}
}

/// <summary>Icons on the main screen for what waits for the player, one per IconVo type.</summary>
public class IconPanel : MonoBehaviour
{
	public const int ICON_TEAM = 1;

	/// <summary>Shows the icon of the vo's type, or removes it when isRemove; a click on the team icon opens the join requests.</summary>
	public void showIcon(IconVo vo)
	{
		Transform shown = transform.Find("icon" + vo.type);
		if (vo.isRemove)
		{
			if (shown != null)
				Destroy(shown.gameObject);
			return;
		}
		if (shown != null)
			return;
		CustomInlayButton icon = MainWinUtil.getInlayIcon(gameObject, "icon" + vo.type, "icon_team", "click_Mask", "", 60, 60, -70 * transform.childCount, 0);
		if (vo.type == ICON_TEAM)
			icon.onClick = go => AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsRequest"));
	}
}

public class IconMediator : Mediator
{
	public new const string NAME = "IconMediator";

	public IconMediator(IconPanel panel) : base(NAME, panel)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "sShowIcon" };
	}

	public override void HandleNotification(INotification notification)
	{
		(ViewComponent as IconPanel).showIcon(notification.Body as IconVo);
	}
}

/// <summary>What the icon panel shows: the icon's type, its data, and whether it goes.</summary>
public class IconVo
{
	public int type;
	public object data;
	public bool isRemove;
}

public class TeamUtil
{
	/// <summary>The team icons to put back.</summary>
	public static List<Hashtable> iconList = new List<Hashtable>();
}
