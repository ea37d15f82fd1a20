/*
 * Shows the promotion-stage side panel and a top-right icon from a Proto80101507 given to setData.
 * setData may run before Start, so Start replays it once the labels exist. check runs every second
 * to count the stored left_tick down and to show the icon only in scene 70201. Both buttons send
 * menuOpen through AppFacade. The static instance is set on construction and cleared in OnDestroy.
 */
using UnityEngine;
using Proto;
using ProtoBuf;
using AssemblyCSharp;
public class FactionVsPromotPanel : MonoBehaviour {
	public static FactionVsPromotPanel instance;
	private UILabel lblName;
	private UILabel lblTips1;
	private UILabel lblTips2;
	private UILabel lblLeft;
	private UILabel lblExp;
	private UILabel lblAlert;
	
	private CustomInlayButton iconBtn;
	
	private Proto.Proto80101507 data;
	public FactionVsPromotPanel(){
		instance = this;
	}
	// Use this for initialization
	void Start () {
		iconBtn = MainWinUtil.getInlayIcon(MainPanel.topRight, "100000045","icon_100000045", "click_Mask", "", 75, 75, -228, -50);
		iconBtn.depth = 5;
		iconBtn.setText("晋级赛");
		iconBtn.onClick = open;
		
		
		UISprite main = UICreate.createUISprite(gameObject,"task_bg",-6,48);
		main.SetDimensions(200f,276f,1f);
		main.depth = -1;
		
		UICreate.createUISprite(gameObject,"titleBg5",-1,158).SetDimensions(216,31);
		lblName = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		lblName.pivot =UIWidget.Pivot.Center;
		lblName.transform.localPosition = new Vector3(0,158,0);
		lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"),PlayerData.getInstance().data.sceneId+".name");
		
		lblTips1 = UICreate.createNormalLabel(gameObject,"",-80,88,200,30,20);
		lblTips1.color = Color.green;
		lblTips2 = UICreate.createNormalLabel(gameObject,"",-80,57,200,30,20);
		lblTips2.color = Color.yellow;
		lblLeft = UICreate.createNormalLabel(gameObject,"",-80,26,200,30,20);
		lblLeft.color = Color.red;

		UISprite button = UICreate.createUISprite(gameObject,"button_middle",-12,-56,onRecord);
		button.SetDimensions(100,35);
		UICreate.createYellowLabel(button.gameObject,"我的战绩",-40,9,100,30,20);
		
		if(data != null)setData(data);
		
		InvokeRepeating("check",1.0f,1.0f);
	}
	
	public void setData(Proto.Proto80101507 data){
		this.data = data;
		if(lblTips1 != null) {
			// Special cases replace the formatted texts: 0 blanks a line and 2 switches it to the
			// championship wording. So promot_turns 8 with stop_turns 0 shows only the line for 8.
			lblTips1.text = string.Format("正在进行{0}强比赛",data.promot_turns);
			lblTips2.text =string.Format("您的战队未进入{0}强",data.stop_turns);
			if(data.promot_turns == 0)lblTips1.text = "";
			if(data.stop_turns == 0)lblTips2.text = "";
			if(data.promot_turns == 2)lblTips1.text = "正在进行冠军赛";
			if(data.stop_turns == 2)lblTips2.text = "未能进入冠军赛";
		}
	}
	
	private void check(){
		if(data != null){
			// The tick drops before it is shown and keeps going below zero, but Mathf.Max holds
			// the display at 0. is_start 1 picks the remaining-time text; any other value picks
			// the next-match countdown.
			data.left_tick --;
			if(data.is_start==1)lblLeft.text = "剩余时间:"+ TimeTransform.getInstance().transSeconds5(Mathf.Max(data.left_tick,0));
			else lblLeft.text = "下局比赛倒计时:"+ TimeTransform.getInstance().transSeconds5(Mathf.Max(data.left_tick,0));
		}
		iconBtn.gameObject.SetActive(PlayerData.getInstance().data.sceneId == 70201);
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
