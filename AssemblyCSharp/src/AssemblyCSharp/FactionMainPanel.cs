/*
 * Builds the faction main view: a column of info labels, a scrollable introduction that a leader
 * or assistant can click to edit, buttons for other factions, leaving and saving the intro, and a
 * five-tab pane. OnStart builds the widgets once, and setData then fills them from a FactionVo.
 * For the player whose nickname matches the leader, setData also manages a recruit button with a
 * per-second cooldown. The r* response methods pass their data to the tab panel at a fixed index,
 * so the tab order in initUI has to match those indices. clean hands the widgets back to UIPool
 * and stops the timer and any pending InPutData call.
 */
using System;
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
	public class FactionMainPanel : BasePanel
	{
		private UILabel nameLabel;
		private UILabel rankLabel;
		private UILabel countLabel;
		private UILabel leaderNameLabel;
		private TextArea introInput;
		private UILabel introLabel;
		private Button otherFactionBtn;
		private Button exitFactionBtn;
		private Button editIntroBtn;
		private FactionMenu menuPanel;

		private TabbedPane tabbed;
		private Button recruitingBtn;
		private int leftRecruitTime;				//剩余招募时间
		private ScrollContainer scontainer;

		protected override void OnStart ()
		{
			initUI ();
		}
		/// <summary>
		/// Every widget is created only while its field is still null, so calling this again adds
		/// no duplicates.
		/// </summary>
		private void initUI ()
		{
			if (nameLabel == null) {
				nameLabel = UICreate.createYellowLabel (this.gameObject, "label", 0, 0,100,30,20);
				nameLabel.depth = NGUITools.CalculateNextDepth (gameObject);
				nameLabel.name = "nameLabel";
				nameLabel.transform.localPosition = new Vector3 (40, -100, 0);
				nameLabel.transform.localScale = new Vector3 (1, 1, 1);
				nameLabel.SetDimensions (177, 30);
				nameLabel.effectStyle = UILabel.Effect.None;
				nameLabel.fontSize = 20;
			}
			
			if (leaderNameLabel == null) {
				leaderNameLabel = UICreate.createYellowLabel (this.gameObject, "label", 0, 0,100,30,20);
				leaderNameLabel.depth = NGUITools.CalculateNextDepth (gameObject);
				leaderNameLabel.name = "leaderNameLabel";
				leaderNameLabel.transform.localPosition = new Vector3 (40, -125, 0);
				leaderNameLabel.transform.localScale = new Vector3 (1, 1, 1);
				leaderNameLabel.SetDimensions (177, 30);
				leaderNameLabel.effectStyle = UILabel.Effect.None;
				leaderNameLabel.fontSize = 20;
			}
			
			if (countLabel == null) {
				countLabel = UICreate.createYellowLabel (this.gameObject, "label", 0, 0,100,30,20);
				countLabel.depth = NGUITools.CalculateNextDepth (gameObject);
				countLabel.name = "countLabel";
				countLabel.transform.localPosition = new Vector3 (40, -150, 0);
				countLabel.transform.localScale = new Vector3 (1, 1, 1);
				countLabel.SetDimensions (177, 30);
				countLabel.effectStyle = UILabel.Effect.None;
				countLabel.fontSize = 20;
			}
			
			if (rankLabel == null) {
				rankLabel = UICreate.createYellowLabel (this.gameObject, "label", 0, 0,100,30,20);
				rankLabel.depth = NGUITools.CalculateNextDepth (gameObject);
				rankLabel.name = "rankLabel";
				rankLabel.transform.localPosition = new Vector3 (40, -175, 0);
				rankLabel.transform.localScale = new Vector3 (1, 1, 1);
				rankLabel.SetDimensions (177, 60);
				rankLabel.effectStyle = UILabel.Effect.None;
				rankLabel.fontSize = 20;
			}
			// The guard checks introLabel, but the body only builds the scroll container. The
			// label itself is made later by AddItem, which the container calls through onComplete.
			if (introLabel == null) {
				scontainer = UICreate.createScrollContainer (base.gameObject);
				scontainer.dragable = true; 
				scontainer.setLocation (45,-370, 0);
				scontainer.setSize (184, 80);
				// Depth is tied to FactionWindow.mydepth instead of NGUITools.CalculateNextDepth
				// like the other widgets.
				scontainer.setDepth (FactionWindow.mydepth + 3);
				scontainer.onComplete = AddItem;
			}
			if (introInput == null) {
				introInput = UICreate.createArea (this.gameObject, 34, -375, 219, 55);
				introInput.name = "introInput";
				introInput.SetoverflowMethod (UILabel.Overflow.ResizeHeight);
				// The same limit caps both characters and bytes, so multi-byte text can hit the
				// byte cap before the character cap.
				introInput.maxChars = FactionUtil.introMax;
				introInput.maxBytes = FactionUtil.introMax;
				introInput.setDepth (5);
				// The input stays hidden until OnLabelClick shows it, and it sits over the intro
				// label.
				introInput.gameObject.SetActive(false);
			}
			if (otherFactionBtn == null) {
				otherFactionBtn = UICreate.createButton (this.gameObject, "button", 0, 0,125, 60,22);
				otherFactionBtn.setText (LanUtil.getValue("100632"));
				otherFactionBtn.setLocation (82, -292, 0);
				otherFactionBtn.name = "otherFactionBtn";
				otherFactionBtn.setSize (105, 52);
				otherFactionBtn.onClick = this.onOtherFactionBtnClick;
				otherFactionBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
				otherFactionBtn.effectStyle (UILabel.Effect.None, new Color (255, 255, 255, 255));
			}
			if (exitFactionBtn == null) {
				exitFactionBtn = UICreate.createButton (this.gameObject, "button", 0, 0,125, 60,22);
				exitFactionBtn.setText (LanUtil.getValue("100633"));
				exitFactionBtn.setLocation (208, -292, 0);
				exitFactionBtn.name = "exitFactionBtn";
				exitFactionBtn.setSize (105, 52);
				exitFactionBtn.onClick = this.onExitFactionBtnClick;
				exitFactionBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
				exitFactionBtn.effectStyle (UILabel.Effect.None, new Color (255, 255, 255, 255));
			}
			if (editIntroBtn == null) {
				editIntroBtn = UICreate.createButton (this.gameObject, "button", 0, 0,125, 60,22);
				editIntroBtn.setText (LanUtil.getValue("100634"));
				editIntroBtn.setLocation (143, -468,-1);
				editIntroBtn.name = "editIntroBtn";
				editIntroBtn.setSize (105, 52);
				editIntroBtn.onClick = this.onEditIntroBtnClick;
				editIntroBtn.setColloderZ (-1);
				editIntroBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
				editIntroBtn.effectStyle (UILabel.Effect.None, new Color (255, 255, 255, 255));
				// The save button starts disabled. InPutData enables it when a leader or assistant
				// begins editing.
				editIntroBtn.enable = false;
			}
			if (tabbed == null) {
				tabbed = UICreate.createTabbedPane (this.gameObject);
				tabbed.tabWidth = 120;
				tabbed.tabNormalWidth = 110;
				tabbed.tabGap = 1;
				// The append order fixes the indices used elsewhere: 0 hall, 1 members, 2 log, 3
				// war, 4 audit. If you reorder these, change the getPanelByIndex calls in the r*
				// methods and clean to match.
				tabbed.appendTab<HallPanel> ();
				tabbed.appendTab<MemberManagerPanel> ();
				tabbed.appendTab<FactionLog> ();
				tabbed.appendTab<FactionWar>();
				tabbed.appendTab<FactionAudit> ();
				tabbed.selectedIndex = 0;
				tabbed.setBgVisible(true);
				tabbed.setLocation (282, -45);
				tabbed.setSize (685, 428);
			}
		}
		/// <summary>
		/// Called back by the scroll container and puts the intro label inside its content, so long
		/// intros can be dragged.
		/// </summary>
		private void AddItem (GameObject go) {
			introLabel = UICreate.createYellowLabel (scontainer.content.gameObject, "", 0, 0,202, 135, 20);
			introLabel.name = "introLabel";
			introLabel.depth = 2;
			introLabel.overflowMethod = UILabel.Overflow.ResizeHeight; 
			introLabel.pivot = UIWidget.Pivot.TopLeft;
			// Without a collider the label gets no clicks. The box matches the label's 202x135
			// size, and its center is moved down and right because the pivot is TopLeft.
			BoxCollider box = introLabel.gameObject.AddComponent<BoxCollider>();
			box.size = new Vector3(202,135,0);
			box.center = new Vector3(90,-70,0);
			introLabel.gameObject.AddComponent<UIEventListener>().onClick = OnLabelClick;
			introLabel.transform.localPosition = new Vector3 (0, 0, 0);
			introLabel.effectStyle = UILabel.Effect.None;
			introLabel.fontSize = 20;
			introLabel.SetDimensions (202, 135);
		}
		
		/// <summary>
		/// Only a leader or assistant can start editing. The input is shown now, and the text copy
		/// and focus run in InPutData 0.1 seconds later; clean cancels that pending call.
		/// </summary>
		private void OnLabelClick(GameObject go){
			if(FactionUtil.isLeaderOrAssistant()){
				introInput.gameObject.SetActive(true);
				Invoke("InPutData",0.1f);
			}
		}
		/// <summary>
		/// Swaps the label for the focused input, filled with the current intro. The role is
		/// checked again because it is read once more after the delay, and that result decides
		/// whether the save button is shown.
		/// </summary>
		private void InPutData(){
			introInput.Value = introLabel.text;
			introInput.label.SetDimensions(202,100);
			introInput.uiInput.isSelected = true;
			introLabel.enabled = false;
			if(!FactionUtil.isLeaderOrAssistant()){
				editIntroBtn.gameObject.SetActive(false);
				editIntroBtn.enable = false;
				return;
			}else{
				editIntroBtn.gameObject.SetActive(true);
				editIntroBtn.enable = true;
			}
		}
		private void onRecruitBtnClick(GameObject btn){
			// The button is turned off before the request is sent, so repeated clicks send nothing
			// more. Only OnTimer turns it back on, when the cooldown reaches zero.
			recruitingBtn.enable = false;
			AppFacade.getInstance ().SendNotification ("sRecruitFaction");
		}
		private void onOtherFactionBtnClick (GameObject btn)
		{
			OtherFactionListWindow.getInstance().callShow();
		}
		
		private void onExitFactionBtnClick (GameObject btn)
		{
			// A leader may not leave. An alert appears instead of the confirmation dialog.
			if(FactionUtil.isLeader()){
                OperateAlert.getInstance().show(LanUtil.getValue("100676"));
				return;
			}
			// Nothing is sent until the player confirms; then HandleConfirmCallback sends
			// sExitFaction.
			MyAlert.getInstance().showWindow(LanUtil.getValue("100630"), HandleConfirmCallback);
		}
		
		private void HandleConfirmCallback ()
		{
        AppFacade.getInstance().SendNotification("sExitFaction");
		}
		
		
	
		
		private void onEditIntroBtnClick (GameObject btn)
		{
			// The text is trimmed and filtered, then written back so the input shows what will
			// actually be sent.
			string intro = introInput.getText().Trim();
			intro = FilterText.GetInstance().GetFilterStr(intro,0);
			introInput.setText(intro);
			introInput.Value = intro;
			// Rejects empty text and the placeholder prompt that setData shows leaders for an
			// empty intro, so the prompt is never saved as the intro.
			if (intro == LanUtil.getValue ("100610") || intro.Length <= 0) {
                OperateAlert.getInstance().show(LanUtil.getValue("100629"));
				return;
			}
			AppFacade.getInstance().SendNotification("sEditFactionIntro",intro);
			// After sending, the input closes and the label shows the filtered text again.
			if(introInput){
				introInput.gameObject.SetActive(false);
				introLabel.enabled = true;
				introLabel.text = introInput.label.text;
			}
		}
		public override void setData (object data)
		{
			// Any data that is not a FactionVo is ignored and leaves the labels unchanged.
			FactionVo vo = data as FactionVo;
      if (vo == null) return;
			nameLabel.text = string.Format(LanUtil.getValue("100635"),vo.name);
			leaderNameLabel.text = string.Format(LanUtil.getValue("100636"),vo.leaderName) ;
			// The count is shown as members over the level's maximum. For example, 12 members at a
			// level where maxMember returns 30 gives "12/30".
			countLabel.text = string.Format(LanUtil.getValue("100637"),vo.count+"/"+FactionUtil.maxMember(vo.lvl)) ;
			rankLabel.text = string.Format(LanUtil.getValue("100638"),vo.rank);
			// For an empty intro a leader or assistant sees the edit prompt, while other members
			// see blank text.
			if(vo.intro == ""){
				introLabel.text = FactionUtil.isLeaderOrAssistant() ? LanUtil.getValue("100610") : "";
			}else{
				introLabel.text = vo.intro;
			}
			introInput.setText(introLabel.text);
			GameObject g = tabbed.getPanelByIndex (0);
			HallPanel hall = g.GetComponent<HallPanel> ();
			if (hall != null) {
				hall.setData ();
			}
			leftRecruitTime = vo.leftRecruitTime;
			// Leadership is decided by comparing the player's nickname with the faction's leader
			// name.
			if(PlayerData.getInstance().data.nickname == vo.leaderName){
				if(recruitingBtn == null){
					recruitingBtn =  UICreate.createButton (this.gameObject, "button", 0, 0,125, 60,24);
					recruitingBtn.setText (LanUtil.getValue("100631"));
					recruitingBtn.setLocation (148, -218,-10);
					recruitingBtn.name = "recruitingBtn";
					recruitingBtn.setSize (105, 52);
					recruitingBtn.onClick = this.onRecruitBtnClick;
					recruitingBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
					recruitingBtn.effectStyle (UILabel.Effect.None, new Color (0.3764706f, 0.14117648f, 0.0000000f, 1.0000000f));
					recruitingBtn.FontSize  = 20;
				}
				// While a cooldown remains, the button stays off and OnTimer counts it down once
				// per second. Calling setData again during the cooldown restarts that one countdown.
				if(leftRecruitTime > 0){
					recruitingBtn.enable = false;
					FrameTimerManager.getTimer("default").remove(OnTimer);
					FrameTimerManager.getTimer("default").add(1, 0,OnTimer);
				}
			}else{
				// For non-leaders a recruit button made earlier is hidden, not destroyed.
				if(recruitingBtn != null){
					recruitingBtn.gameObject.SetActive(false);
				}
			}
		}
		/// <summary>
		/// Runs once per second while a cooldown is active. For example, leftRecruitTime 3 ticks to
		/// 2, 1, then 0, which re-enables the button and unregisters the timer.
		/// </summary>
		private void OnTimer(){
			if((--leftRecruitTime) == 0){
				recruitingBtn.enable = true;
				FrameTimerManager.getTimer("default").remove(OnTimer);
			}
		}
		/*--------------------- 协议响应 --------------------- */
		
		public void rMemberList (Hashtable ht)
		{
			// Member list responses go to the members tab at index 1.
			GameObject g = tabbed.getPanelByIndex (1);
			MemberManagerPanel manager = g.GetComponent<MemberManagerPanel> ();
			if (manager != null) {
				manager.setData (ht);
			}

		}
		/// <summary>
		/// The menu object is created on first use, only for a leader or assistant. It is parented
		/// to this panel and drawn above the drag list; later calls only show it again and give it
		/// the new member.
		/// </summary>
		public void showMenu(MemberItemVO vo){

			if (menuPanel == null && FactionUtil.isLeaderOrAssistant ()) {
				GameObject menuObject = new GameObject ();
				menuPanel = menuObject.AddComponent<FactionMenu> ();
				menuObject.transform.parent = this.gameObject.transform;
				menuPanel.setLocation (555, -160, -10);
				menuPanel.name = "FactionMenu";
				menuPanel.transform.localScale = new Vector3 (1, 1, 1);
				menuPanel.setDepth (FactionUtil.dragListDepth + 5);
			}
			menuPanel.gameObject.SetActive (true);
			menuPanel.setData (vo);

		}
		public void hideMenu(){
			if (menuPanel != null) {
				menuPanel.gameObject.SetActive (false);
			}
		}
		public void rLog(Hashtable vo){
			GameObject g = tabbed.getPanelByIndex (2);
			FactionLog log = g.GetComponent<FactionLog> ();
			if (log != null) {
				log.setData (vo);
			}
		}
		public void rFactionAudit(Hashtable result){
			GameObject g = tabbed.getPanelByIndex (4);
			FactionAudit audit = g.GetComponent<FactionAudit> ();
			if (audit != null) {
				audit.setData (result);
			}
		}
		public void rFactionOperationAudit(int type){
			GameObject g = tabbed.getPanelByIndex (4);
			FactionAudit audit = g.GetComponent<FactionAudit> ();
			if (audit != null) {
				audit.rFactionOperationAudit(type);
			}
		}
		public void rGetFactionFightingState (int state)
		{
			GameObject g = tabbed.getPanelByIndex (3);
			FactionWar war = g.GetComponent<FactionWar> ();

		}
		public void rSalary(int hasSalary){
			GameObject g = tabbed.getPanelByIndex (0);
			HallPanel hall = g.GetComponent<HallPanel> ();
			if (hall != null) {
				hall.rSalary(hasSalary);
			}
		}
		public void refreshFactionAuditPermission(){
			GameObject g = tabbed.getPanelByIndex (4);
			FactionAudit audit = g.GetComponent<FactionAudit> ();
			if (audit != null) {
				audit.refreshFactionAuditPermission();
			}
		}
		/// <summary>
		/// Cleans each tab panel, skipping any index whose panel or component is missing, before
		/// returning this panel's own widgets to the pool.
		/// </summary>
		public void clean(){
			GameObject g = tabbed.getPanelByIndex (0);
			if (g != null) {
				HallPanel hall = g.GetComponent<HallPanel> ();
				if (hall != null) {
					hall.clean ();
				}
			}
			// Cancels a delayed InPutData so it cannot run against widgets that were handed back.
			CancelInvoke("InPutData");
			g = tabbed.getPanelByIndex (1);
			if (g != null) {
				MemberManagerPanel manager = g.GetComponent<MemberManagerPanel> ();
				if (manager != null) {
					manager.clean ();
				}
			}
			g = tabbed.getPanelByIndex (2);
			if (g != null) {
				FactionLog log = g.GetComponent<FactionLog> ();
				if (log != null) {
					log.clean ();
				}
			}
			g = tabbed.getPanelByIndex (3);
			if (g != null) {
				FactionWar war = g.GetComponent<FactionWar> ();
				if (war != null) {
					war.clean ();
				}
			}
			g = tabbed.getPanelByIndex (4);
			if (g != null) {
				FactionAudit audit = g.GetComponent<FactionAudit> ();
				if (audit != null) {
					audit.clean ();
				}
			}
			UIPool.retrunUILabel (nameLabel);
			UIPool.retrunUILabel (rankLabel);
			UIPool.retrunUILabel (countLabel);
			UIPool.retrunUILabel (leaderNameLabel);
			UIPool.retrunUILabel (introLabel);
			UIPool.retrunButton (otherFactionBtn);
			UIPool.retrunButton (exitFactionBtn);
			UIPool.retrunButton (recruitingBtn);
			UIPool.retrunButton (editIntroBtn);
			// Removing the timer stops OnTimer from touching the recruit button after it has gone
			// back to the pool.
			FrameTimerManager.getTimer("default").remove(OnTimer);
		}
	}
}
