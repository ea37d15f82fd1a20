/*
 * Shows another role in a two-tab window: OnStart stores the role id from its param in
 * OtherPlayerInforProxy, registers OtherPlayerMediator and builds the player and pet tabs. The
 * proxy sends requests for that role and republishes the server's replies as "rOtherInfo" and
 * "rOtherPetInfo" notifications, which the mediator hands to the matching panel. The other types
 * are helpers the panels use: a role model loader, a pet skill cell, config readers and list
 * destroyers.
 */
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Another player's details (OtherPlayerPanel) and pet and mount (OtherCutePanel) as two tabs. The
/// role id comes in the ModuleParam's data.
/// </summary>
public class OtherPlayerWindow : Window
{
	public OtherPlayerPanel playerPanel;
	public OtherCutePanel cutePanel;
	private TabbedPane tabbed;

	protected override void OnStart()
	{
		setSize(980, 560);
		name = "otherPlayer";
		(AppFacade.getInstance().RetrieveProxy(OtherPlayerInforProxy.NAME) as OtherPlayerInforProxy).roleId = System.Convert.ToInt64(param.data);
		// The mediator keeps this window as its view component and forwards the two reply
		// notifications to the panels assigned just below; destroy removes it again.
		AppFacade.getInstance().RegisterMediator(new OtherPlayerMediator(this));
		tabbed = UICreate.createTabbedPane(content);
		// Tabs take indexes in the order they are appended, so the player panel is index 0 and the
		// pet panel index 1, which the two lookups below rely on.
		tabbed.appendTab<OtherPlayerPanel>();
		tabbed.appendTab<OtherCutePanel>();
		playerPanel = tabbed.getPanelByIndex(0).GetComponent<OtherPlayerPanel>();
		cutePanel = tabbed.getPanelByIndex(1).GetComponent<OtherCutePanel>();
		// Selecting tab 0 activates the player panel, hides the pet panel and calls the player
		// panel's init if it implements ITabbed.
		tabbed.selectedIndex = 0;
	}

	public override void destroy()
	{
		playerPanel.destroy();
		// The pet tab's destroy needs the shared skill list that its Start makes.
		if (OtherCutePanel.skillList != null)
			cutePanel.destroy();
		AppFacade.getInstance().RemoveMediator(OtherPlayerMediator.NAME);
		base.destroy();
	}
}

public class OtherPlayerMediator : Mediator
{
	public new const string NAME = "OtherPlayerMediator";

	public OtherPlayerMediator(OtherPlayerWindow window) : base(NAME, window)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rOtherInfo", "rOtherPetInfo" };
	}

	public override void HandleNotification(INotification notification)
	{
		OtherPlayerWindow window = ViewComponent as OtherPlayerWindow;
		// Any name other than "rOtherInfo" is taken as the pet reply; the bodies are cast with as,
		// so a body of another type arrives as null.
		if (notification.Name == "rOtherInfo")
			window.playerPanel.setPlayerData(notification.Body as Proto50100156);
		else
			window.cutePanel.setDataInfo(notification.Body as Proto50100031);
	}
}

/// <summary>Asks the server about the role the other-player window shows.</summary>
public class OtherPlayerInforProxy : Proxy
{
	public static string NAME = "OtherPlayerInforProxy";
	public long roleId;
	private IConnection connection;

	public OtherPlayerInforProxy() : base(NAME)
	{
		connection = ConnectionManager.getConnection("default");
		// Each server reply is parsed by its message id and republished as a notification through
		// send.
		MsgUtil.addEventListener("50100156", data => send("rOtherInfo", MsgUtil.reply<Proto50100156>(data)));
		MsgUtil.addEventListener("50100031", data => send("rOtherPetInfo", MsgUtil.reply<Proto50100031>(data)));
	}

	public void sOtherInfo()
	{
		Proto10100156 req = new Proto10100156();
		req.role_id = roleId;
		connection.sendMsg(req);
	}

	/// <summary>data, where it is a role id, names another role than the window's.</summary>
	public void sOtherPetInfo(object data)
	{
		Proto10100031 req = new Proto10100031();
		// Only a boxed long counts as a role id: a boxed int such as 5, or null, falls back to the
		// window's roleId.
		req.role_id = data is long ? (long)data : roleId;
		connection.sendMsg(req);
	}

	private void send(string notification, object reply)
	{
		// A null parsed reply sends no notification, so the mediator's handlers get only non-null
		// bodies from here.
		if (reply != null)
			SendNotification(notification, reply);
	}
}

/// <summary>The role's figure, loaded as a model.</summary>
public class OtherPlayerInfoPanel : MonoBehaviour
{
	public int imageType;
	private GameObject figure;
	private string url;

	public void setUsData(Proto50100156 data)
	{
		// The model name follows the career, e.g. career 2 gives "role_2", loaded from the roles
		// model path; the same name picks the prefab out of the bundle.
		string model = "role_" + data.career;
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(model, "roles"), param =>
		{
			// The load finishes later; if this component has been destroyed meanwhile, Unity's
			// overloaded bool check is false and the result is dropped.
			if (!this)
				return;
			// Clears any figure and resource from an earlier load before keeping this one, so
			// repeated calls leave one figure.
			destroy();
			url = param.url;
			figure = Instantiate(param.assetbundle.Load(model, typeof(GameObject))) as GameObject;
			figure.transform.parent = transform;
		}, null, null, null, 2);
	}

	public void destroy()
	{
		if (figure != null)
			Destroy(figure);
		if (url != null)
			LoadManager.getInstance().removeResource(url);
	}
}

/// <summary>One pet skill: its name from the skill config and its level.</summary>
public class PetSkillCell2 : DragListCell
{
	private UILabel nameLabel;
	private UILabel levelLabel;

	protected override void createChildren()
	{
		base.createChildren();
		nameLabel = UICreate.createLabel(gameObject, "", -40, -30);
		nameLabel.name = "nameLabel";
		levelLabel = UICreate.createLabel(gameObject, "", -40, -55);
		levelLabel.name = "levelLabel";
	}

	/// <summary>listdata: the ProtoSkillItem.</summary>
	protected override void setData(object data)
	{
		ProtoSkillItem skill = (data as System.Collections.Hashtable)["listdata"] as ProtoSkillItem;
		// The name is read from the skill config under the key skill_id plus ".name", e.g. skill
		// 1001 reads "1001.name".
		nameLabel.text = JsonUtil.getString(SkillConfig.getConfig(), skill.skill_id + ".name");
		levelLabel.text = "Lv." + skill.skill_level;
	}
}

public enum PlayerCareerEnum
{
	War = 1,
	Wiz = 2
}

/// <summary>The skills by id (Resources/config/skill.json).</summary>
public class SkillConfig
{
	public static Dictionary<string, object> getConfig()
	{
		return ConfigManager.getInstance().getMiniJson("skill");
	}
}

public class SkillUtil
{
	/// <summary>Whether the skill hits several targets.</summary>
	public static bool isMulit(int skillId)
	{
		return JsonUtil.getInt(SkillConfig.getConfig(), skillId + ".multi") == 1;
	}
}

/// <summary>The pet and mount configs (Resources/config/mount*.json and pet.json).</summary>
public class MountEvolutionConfig
{
	public static Dictionary<string, object> getGrowUpConfig()
	{
		return ConfigManager.getInstance().getMiniJson("mountGrowUp");
	}

	public static Dictionary<string, object> getSoulConfig()
	{
		return ConfigManager.getInstance().getMiniJson("mountSoul");
	}

	public static Dictionary<string, object> getPetConfig()
	{
		return ConfigManager.getInstance().getMiniJson("pet");
	}

	public static Dictionary<string, object> getConfig()
	{
		return ConfigManager.getInstance().getMiniJson("mount");
	}
}

/// <summary>Destroys the widgets of a list.</summary>
public class DestoryUtil
{
	public static void disposeUISprite(List<UISprite> list)
	{
		if (list != null)
			list.ForEach(sprite => Object.Destroy(sprite ? sprite.gameObject : null));
	}

	public static void disposePetSkillCell(List<PetSkillCell2> list)
	{
		if (list != null)
			list.ForEach(cell => Object.Destroy(cell ? cell.gameObject : null));
	}
}
