/*
 * Two popup windows that list guilds: each is opened through PopupUtil, and its show method
 * activates it and sends the request notification that FactionCommand passes on to FactionProxy.
 * The reply comes back through FactionMediator, which calls setData on every active window of that
 * type, and the drag list makes one FactionItemCell per row.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;

/// <summary>A guild list window: showing it asks the server for its rows, and it lists them.</summary>
public class FactionListWindow : Window
{
	private DragList dragList;

	/// <summary>
	/// setData relies on this having run from OnStart, since dragList is only created here.
	/// </summary>
	protected void build(string title)
	{
		setSize(615, 455);
		UICreate.createLabel(content, title, 250, -30).name = "title";
		dragList = new DragList(content, new Vector4(20, -70, 580, 360), DragList.Horizontal, "dragList");
		dragList.setCell<FactionItemCell>(32, 580, 1, 1, 0, 0);
		// One above the popup depth so the rows draw over the window.
		dragList.depth = PopupUtil.z + 1;
	}

	public void setData(List<object> rows)
	{
		dragList.setListData(rows);
	}
}

/// <summary>The guilds by hegemony score.</summary>
public class FactionHegemontRankWindow : FactionListWindow
{
	public static FactionHegemontRankWindow getInstance()
	{
		return PopupUtil.open<FactionHegemontRankWindow>(null);
	}

	public void show()
	{
		gameObject.SetActive(true);
		AppFacade.getInstance().SendNotification("sFactionHegemonyRank");
	}

	protected override void OnStart()
	{
		build(LanUtil.getValue("104817"));
	}
}

/// <summary>The other guilds of the server.</summary>
public class OtherFactionListWindow : FactionListWindow
{
	public static OtherFactionListWindow getInstance()
	{
		return PopupUtil.open<OtherFactionListWindow>(null);
	}

	public void callShow()
	{
		gameObject.SetActive(true);
		AppFacade.getInstance().SendNotification("sOtherFactionList");
	}

	protected override void OnStart()
	{
		build(LanUtil.getValue("100632"));
	}
}

/// <summary>A guild's row: rank, name, leader, level and score.</summary>
public class FactionItemCell : DragListCell
{
	private UILabel[] labels;

	protected override void createChildren()
	{
		base.createChildren();
		labels = new UILabel[5];
		for (int i = 0; i < labels.Length; i++)
			labels[i] = UICreate.createLabel(gameObject, "", i * 115, 0);
	}

	protected override void setData(object data)
	{
		// Each row must be a ProtoFactionItem, as in the proxy's faction_list replies.
		ProtoFactionItem item = data as ProtoFactionItem;
		labels[0].text = item.rank.ToString();
		labels[1].text = item.name;
		labels[2].text = item.leader_name;
		labels[3].text = item.lvl.ToString();
		labels[4].text = item.score.ToString();
	}
}
