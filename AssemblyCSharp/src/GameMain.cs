using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start of the client. Start makes the UI roots, connects to the server named in
/// Resources/setting.json, starts the facade, asks for the role info and shows the main menu;
/// Update hands the frames received by then to MsgUtil and runs the timers.
/// </summary>
public class GameMain : MonoBehaviour
{
	private void Start()
	{
		MsgUtil.clear();
		FrameTimerManager.clear();

		GameObject root = new GameObject("UIRoot");
		DataUtils.getMainUIGo = new GameObject("MainUI");
		DataUtils.getMainUIGo.transform.parent = root.transform;
		DataUtils.getWindowUIGo = new GameObject("WindowUI");
		DataUtils.getWindowUIGo.transform.parent = root.transform;
		GameObject mainPanel = UICreate.createGameObject(DataUtils.getMainUIGo);
		mainPanel.name = "MainPanel";
		MainPanel.topRight = UICreate.createGameObject(mainPanel, 480, 270);
		MainPanel.topRight.name = "TopRight";
		GameObject smallMap = UICreate.createGameObject(MainPanel.topRight, -130, -90);
		smallMap.name = "SmallMap";
		IconPanel icons = UICreate.create<IconPanel>(mainPanel, 300, 270);

		Dictionary<string, object> setting = JsonUtil.load("setting.json");
		ConnectionManager.connect("default", JsonUtil.getString(setting, "host"), JsonUtil.getInt(setting, "port"));
		AppFacade.startUp();
		AppFacade.getInstance().RegisterMediator(new SmallMapMediator(smallMap));
		AppFacade.getInstance().RegisterMediator(new IconMediator(icons));

		MsgUtil.addEventListener("50100001", onRoleInfo);
		ConnectionManager.getConnection("default").sendMsg(new BaseCmd(10100001));

		for (int i = 0; i < MenuOpenCommand.menu.Length; i++)
		{
			CustomInlayButton icon = MainWinUtil.getInlayIcon(MainPanel.topRight, MenuOpenCommand.menu[i], "icon_" + MenuOpenCommand.menu[i], "click_Mask", MenuOpenCommand.menu[i], 75, 75, -80 * (i % 6) - 60, -90 * (i / 6) - 150);
			// The menu opens each module for the player, whose role id goes with it.
			icon.onClick = go => AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(go.name, 0, 0, PlayerData.getInstance().data.roleId));
		}
	}

	private void Update()
	{
		// Frames that arrive while these are handled wait for the next frame, after the parts
		// that these open have started.
		List<ByteCode> codes = new List<ByteCode>();
		ByteCode code;
		while (ConnectionManager.getConnection("default").tryReceive(out code))
			codes.Add(code);
		codes.ForEach(MsgUtil.dispatch);
		FrameTimerManager.tick(Time.deltaTime);
	}

	private void onRoleInfo(object data)
	{
		Proto.Proto50100001 info = MsgUtil.reply<Proto.Proto50100001>(data);
		if (info == null)
			return;
		PlayerDataVo vo = PlayerData.getInstance().data;
		vo.roleId = info.role_id;
		vo.nickname = info.nickname;
		vo.sceneId = info.scene_id;
		vo.vipType = info.vip_type;
		vo.moneyData.copper = info.copper;
		vo.moneyData.bind_coppper = info.bind_copper;
		vo.factionVo = new FactionVo { name = info.faction_name };
	}
}
