/*
 * Shows the elimination-stage side panel and a top-right icon, driven by a Proto80101506 given to
 * setData. The data may arrive before Start builds the labels, so setData stores it and Start
 * replays it. After that, check runs once a second to count the stored left_tick down and to show
 * the icon only in scene 70101. Both buttons open modules by sending menuOpen through AppFacade.
 * The static instance is set on construction and cleared in OnDestroy, giving other code a handle
 * to the live panel.
 */
using UnityEngine;
using Proto;
using ProtoBuf;
using AssemblyCSharp;
public class FactionVsEliminatePanel : MonoBehaviour {
	public static FactionVsEliminatePanel instance;
	private UILabel lblName;
	private UILabel lblTips;
	private UILabel lblLeft;
	private UILabel lblExp;
	private UILabel lblAlert;
	private UILabel lblLeftTime;
	private UILabel lblLeftSet;

	private CustomInlayButton iconBtn;
	private Proto.Proto80101506 data;
	public FactionVsEliminatePanel(){
		instance = this;
	}
	// Use this for initialization
	void Start () {
		iconBtn = MainWinUtil.getInlayIcon(MainPanel.topRight, "100000044","icon_100000044", "click_Mask", "", 75, 75, -228, -50);
		iconBtn.depth = 5;
		iconBtn.setText("淘汰赛");
		iconBtn.onClick = open;


		UISprite main = UICreate.createUISprite(gameObject,"task_bg",-6,48);
		main.SetDimensions(200f,276f,1f);
		main.depth = -1;

		UICreate.createUISprite(gameObject,"titleBg5",-1,158).SetDimensions(216,31);
		lblName = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		lblName.pivot =UIWidget.Pivot.Center;
		lblName.transform.localPosition = new Vector3(0,158,0);
		// The title is the scene's name from the scene config, looked up by sceneId plus ".name",
		// e.g. the key 70101.name.
		lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"),PlayerData.getInstance().data.sceneId+".name");

		lblTips = UICreate.createNormalLabel(gameObject,"",-80,100,200,30,20);
		lblTips.color = Color.yellow;
		lblLeft = UICreate.createNormalLabel(gameObject,"",-80,73,200,30,20);
		lblLeft.color = Color.green;
		lblAlert = UICreate.createNormalLabel(gameObject,"您的战队已被淘汰",-80,44,200,30,20);
		lblAlert.color = Color.red;
		lblAlert.gameObject.SetActive(false);
		// lblLeftTime sits on the same spot as lblAlert; setData and check hide this countdown
		// while the alert is shown.
		lblLeftTime = UICreate.createNormalLabel(gameObject,"",-80,44,200,30,20);
		lblLeftTime.color = Color.red;

		lblLeftSet = UICreate.createNormalLabel(gameObject,"",-80,19,200,30,20);
		lblLeftSet.color = Color.red;
		lblLeftSet.gameObject.SetActive(FactionVSData.isEnroll);

		UISprite button = UICreate.createUISprite(gameObject,"button_middle",-12,-56,onRecord);
		button.SetDimensions(100,35);
		UICreate.createYellowLabel(button.gameObject,"我的战绩",-40,9,100,30,20);


		if(data != null)setData(data);

		// check runs for every team, since it also keeps the icon to its scene; unenrolled teams
		// see the alert text instead of the countdown.
		InvokeRepeating("check",1.0f,1.0f);
		if(!FactionVSData.isEnroll){
			lblAlert.text = "您的战队未报名";
			lblAlert.gameObject.SetActive(true);
		}
		
	}

	public void setData(Proto.Proto80101506 data){
		this.data = data;
		if(lblTips != null) {
			lblTips.text = string.Format("输{0}场即被淘汰",data.knock_max_loss);
			lblLeft.text =string.Format("已输场次{0}/{1}",data.knock_loss_times,data.knock_max_loss);
			lblLeftSet.text = "剩余战队:"+data.left_knock_team;
			// The alert shows once losses reach the maximum (e.g. 3 of 3) or when the team is not
			// enrolled. The countdown shows only when the alert is hidden and the tick is nonzero.
			lblAlert.gameObject.SetActive(data.knock_loss_times == data.knock_max_loss || !FactionVSData.isEnroll);
			lblLeftTime.gameObject.SetActive(!lblAlert.gameObject.activeSelf && data.left_tick  != 0);
		}
	}

	private void check(){
		// Trace from left_tick 2: it shows 2 and goes to 1, then shows 1 and goes to 0. Next it
		// shows 0 but hides the label and goes to -1. After that the guard stops updates until new
		// data arrives.
		if(data != null && data.left_tick > -1){
			lblLeftTime.text = "下轮匹配倒计时:"+ TimeTransform.getInstance().transSeconds5(data.left_tick);
			lblLeftTime.gameObject.SetActive(data.left_tick > 0 && !lblAlert.gameObject.activeSelf);
			data.left_tick --;
		}
		iconBtn.gameObject.SetActive(PlayerData.getInstance().data.sceneId == 70101);
	}

	private void open(GameObject g){
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("peakVS"));
	}

	private void onRecord(GameObject g){
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("peakVsRecord"));
	}

	private void OnDestroy () {
		iconBtn.gameObject.SetActive(false);
		GameObject.Destroy(iconBtn.gameObject);
		instance = null;
	}
}
