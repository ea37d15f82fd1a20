using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One guild member.</summary>
public class MemberItemVO
{
	public long roleId;
	public string name;
	public int lvl;
	public int post;
	public int fighting;
	public bool isOnline;
}

/// <summary>A guild tab that lists the rows of a reply, one T cell each.</summary>
public class FactionListPanel<T> : FactionBasePanel where T : DragListCell
{
	private DragList dragList;

	protected override void createChildren()
	{
		base.createChildren();
		build();
	}

	private void build()
	{
		if (dragList != null)
			return;
		isInitOver = true;
		dragList = new DragList(gameObject, new Vector4(0, -40, 668, 330), DragList.Horizontal, "dragList");
		dragList.setCell<T>(36, 668, 1, 1, 0, 0);
		dragList.depth = FactionUtil.dragListDepth + 3;
	}

	/// <summary>list: the rows.</summary>
	public void setData(Hashtable ht)
	{
		build();
		dragList.setListData(ht["list"] as List<object>);
	}

	public override void clean()
	{
		if (dragList != null)
			dragList.dispose();
	}
}

/// <summary>The members tab: showing it asks for the members (MemberItemVO), and it lists them.</summary>
public class MemberManagerPanel : FactionListPanel<MemberListCell>
{
	public override void init()
	{
		AppFacade.getInstance().SendNotification("sFactionMemberList");
	}

	public override string getTitle()
	{
		return LanUtil.getValue("100625");
	}
}

/// <summary>A member's row; a leader's or assistant's click on it opens the member menu.</summary>
public class MemberListCell : DragListCell
{
	private MemberItemVO vo;
	private UILabel nameLabel;
	private UILabel lvLabel;
	private UILabel postLabel;
	private UILabel fightingLabel;
	private UILabel onLineLabel;

	protected override void createChildren()
	{
		base.createChildren();
		gameObject.AddComponent<BoxCollider>().size = new Vector3(668, 36, 0);
		nameLabel = UICreate.createLabel(gameObject, "", 0, 0);
		nameLabel.name = "nameLabel";
		lvLabel = UICreate.createLabel(gameObject, "", 150, 0);
		lvLabel.name = "lvLabel";
		postLabel = UICreate.createLabel(gameObject, "", 260, 0);
		postLabel.name = "postLabel";
		fightingLabel = UICreate.createLabel(gameObject, "", 390, 0);
		fightingLabel.name = "fightingLabel";
		onLineLabel = UICreate.createLabel(gameObject, "", 540, 0);
		onLineLabel.name = "onLineLabel";
	}

	protected override void setData(object data)
	{
		vo = data as MemberItemVO;
		nameLabel.text = vo.name;
		lvLabel.text = AssemblyCSharp.AuditListItem.Show(vo.lvl);
		postLabel.text = LanUtil.getValue(vo.post == 1 ? 100639 : vo.post == 2 ? 100640 : 100641);
		fightingLabel.text = vo.fighting.ToString();
		onLineLabel.text = LanUtil.getValue(vo.isOnline ? 100649 : 100653);
	}

	private void OnClick()
	{
		if (FactionUtil.isLeaderOrAssistant())
			AppFacade.getInstance().SendNotification("rShowFactionMenu", vo);
	}
}

/// <summary>The menu a leader or assistant opens on a member: it shows that member.</summary>
public class FactionMenu : MonoBehaviour
{
	private UISprite bg;
	private UILabel nameLabel;

	private void build()
	{
		if (bg != null)
			return;
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard2");
		bg.SetDimensions(160, 200);
		nameLabel = UICreate.createLabel(gameObject, "", -70, 80);
		nameLabel.name = "nameLabel";
	}

	public void setLocation(float x, float y, float z)
	{
		transform.localPosition = new Vector3(x, y, z);
	}

	public void setDepth(int depth)
	{
		build();
		bg.depth = depth;
		nameLabel.depth = depth + 1;
	}

	public void setData(MemberItemVO vo)
	{
		build();
		nameLabel.text = vo.name;
	}
}

/// <summary>The log tab: showing it asks for the guild's log, and it lists the lines.</summary>
public class FactionLog : FactionListPanel<FactionLogCell>
{
	public override void init()
	{
		AppFacade.getInstance().SendNotification("sFactionLog");
		AppFacade.getInstance().SendNotification("rHideFactionMenu");
	}

	public override string getTitle()
	{
		return LanUtil.getValue("100626");
	}
}

public class FactionLogCell : DragListCell
{
	private UILabel label;

	protected override void createChildren()
	{
		base.createChildren();
		label = UICreate.createLabel(gameObject, "", 0, 0, 660, 30);
	}

	protected override void setData(object data)
	{
		label.text = data as string;
	}
}

/// <summary>One activity of the guild hall, from the config: its icon and name; a click opens the module it names.</summary>
public class FactionIconItem : MonoBehaviour
{
	private string module;
	private UILabel salaryTip;

	public void setLocation(float x, float y, float z)
	{
		transform.localPosition = new Vector3(x, y, z);
	}

	public void setValue(Dictionary<string, object> config)
	{
		module = (string)config["module"];
		UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("faction", (string)config["res"]), 0, 0, 100, 100);
		UICreate.createLabel(gameObject, (string)config["name"], -40, -60).name = "nameLabel";
		salaryTip = UICreate.createLabel(gameObject, LanUtil.getValue(100686), -40, 40);
		salaryTip.name = "salaryTip";
		salaryTip.gameObject.SetActive(false);
		gameObject.AddComponent<BoxCollider>().size = new Vector3(100, 100, 0);
	}

	/// <summary>1 shows the tip that a salary waits to be taken.</summary>
	public void showSalaryTip(int hasSalary)
	{
		salaryTip.gameObject.SetActive(hasSalary == 1);
	}

	public void clean()
	{
		Destroy(gameObject);
	}

	private void OnClick()
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(module));
	}
}
