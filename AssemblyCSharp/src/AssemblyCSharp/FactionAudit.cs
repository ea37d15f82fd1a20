/*
 * Shows a faction's pending join requests as a paged, draggable list. Leaders or assistants can
 * accept one applicant per row, accept or reject every loaded row at once, or open the auto-accept
 * settings. FactionAudit builds its widgets once in initUI and requests page 1 through
 * "sFactionAudit" on init. Each reply comes back through setData, which stores pageNow and
 * totalPages and gives the AuditItemVO rows to the DragList. After an accept or reject result,
 * rFactionOperationAudit requests the current page again so the list matches the server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

//军团审核界面
public class AuditItemVO {
	/// <summary>
	/// Data for one applicant row. id is what every accept and reject request carries, lv is
	/// decoded by AuditListItem.Show, and vip is only tested against zero to show or hide the
	/// badge.
	/// </summary>
	public long id;
	public int vip;
	public int gender;
	public string name;
	public int lv;
	public int career;
	public int fighting;
	public bool isOnline;
}


namespace AssemblyCSharp
{
	/// <summary>
	/// One row cell of the audit DragList. Each widget in createChildren sits behind a null check,
	/// so it is built only once. setData refills the widgets from an AuditItemVO, and clean returns
	/// them to UIPool.
	/// </summary>
	public class AuditListItem : DragListCell {
		private UILabel nameLabel;
		private UILabel lvLabel;
		private UILabel fightingLabel;
		private UILabel onLineLabel;
		
		private Button manBtn;
		private AuditItemVO itemData;
		private UISprite bg;
		//VIP
		private UIAtlasSimpleBg vip;

		/// <summary>
		/// Stops a second accept for the same applicant. The first click sets it, and only setData
		/// clears it when the cell is given a row.
		/// </summary>
		private bool isAcceted = false;
		
		public AuditListItem() {
		}
		
		protected override void createChildren() {
			base.createChildren();
			
			if(bg == null) {
				// The background is centred at x 214 so its 656-pixel width runs under the label
				// and button columns. Depth 0 keeps it below the labels, which take the next free
				// depths.
				bg = UICreate.createUISprite(gameObject,"defaultBaseboard13",0,0,null,null);
				bg.depth = 0;
				bg.transform.localPosition = new Vector3(214,0,0.2f);
				bg.SetDimensions(656, 29);
			}
			
			if(nameLabel == null) {
				nameLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
				nameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
				nameLabel.name = "nameLabel";
				nameLabel.transform.localPosition = new Vector3(-71,-2,0);
				nameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			}
			
			if(lvLabel == null) {
				lvLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
				lvLabel.depth = NGUITools.CalculateNextDepth(gameObject);
				lvLabel.name = "lvLabel";
				lvLabel.pivot = UIWidget.Pivot.Center;
				lvLabel.transform.localPosition = new Vector3(100,-2,0);
				lvLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			}
			
			if(fightingLabel == null) {
				fightingLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
				fightingLabel.depth = NGUITools.CalculateNextDepth(gameObject);
				fightingLabel.name = "fightingLabel";
				fightingLabel.transform.localPosition = new Vector3(213,-2,0);
				fightingLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			}

            if (onLineLabel == null)
            {
                onLineLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
				onLineLabel.depth = NGUITools.CalculateNextDepth(gameObject);
                onLineLabel.name = "onLineLabel";
                onLineLabel.transform.localPosition = new Vector3(344, -2, 0);
				onLineLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            }
			
			if (manBtn == null) {
				manBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 22);
				manBtn.setText(LanUtil.getValue(100652));
				manBtn.setLocation(492, -2, 0);
				manBtn.name ="manBtn";
				manBtn.setSize(86,39);
				manBtn.onClick = onBtnClick;
				// UIDragPanelContents lets a drag that starts on the button still scroll the list.
				manBtn.gameObject.AddComponent<UIDragPanelContents>();
				manBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
			}
		}

		private void onBtnClick(GameObject go) {
			// Accepts only this row's applicant by sending a one-element id list, the same shape
			// the bulk buttons send.
			if (isAcceted) {
				return;
			}

			isAcceted = true;
			List<long> ids = new List<long>();
			ids.Add(itemData.id);
			AppFacade.getInstance().SendNotification("sAcceptFactionAudit",ids);
		}
		
		public static string Show(int lvl){
			// Decodes a level stored as high * 1000 + low. For example, 2035 gives lv1 2 and lv2
			// 35 and uses the two-value text 110215. A value of 35 gives lv1 0, so only 35 is
			// shown with the one-value text 110216.
			int lv1 = lvl / 1000;
			int lv2 = lvl % 1000;
			if(lv1 > 0)return string.Format(LanUtil.getValue(110215),lv1,lv2);
			return string.Format(LanUtil.getValue(110216),lv2);
		}
		
		protected override void setData(object v) {
			AuditItemVO headData = v as AuditItemVO;
			// A value that is not an AuditItemVO is ignored, and the cell keeps the previous row's
			// content.
			if(headData == null)
				return;
			isAcceted = false;
			itemData = headData;		
			
			// The VIP badge sprite is created the first time a VIP row lands in this cell. After
			// that it is only shown or hidden, so non-VIP rows keep a hidden badge.
			if(headData.vip != 0){
				if(vip == null){
					vip = UICreate.createUIAtlasSimpleBg(gameObject,
					                                     UrlManager.ModuleAtlasPath("faction","vip","uiatlas"),
					                                     -64, 0, 28, 16,0);
					vip.setDepth(2);
				}
				vip.gameObject.SetActive(true);
			}else{
				if(vip != null)
					vip.gameObject.SetActive(false);
			}
			
			nameLabel.text = headData.name.ToString();
			lvLabel.text = Show(headData.lv) ;
			fightingLabel.text = headData.fighting.ToString();
            onLineLabel.text = headData.isOnline ? LanUtil.getValue(100649) : LanUtil.getValue(100653);
			// The per-row accept button is shown only to a leader or assistant. This is checked
			// again on every fill.
			manBtn.gameObject.SetActive(FactionUtil.isLeaderOrAssistant());
		}
		
		public override void clean(){
			// vip is cleaned and set to null so the next VIP row in setData creates it again.
			if(vip != null){
				vip.Clean();
				vip = null;
			}
			
			UIPool.retrunButton(manBtn);
			UIPool.retrunUISprite(bg);
			UIPool.retrunUILabel(nameLabel);
			UIPool.retrunUILabel(lvLabel);
			UIPool.retrunUILabel(fightingLabel);
			UIPool.retrunUILabel(onLineLabel);
		}
	}
}

public class FactionAudit : FactionBasePanel {
    public DragList dragList;
    private Button oneBtn;
    private Button ignoreBtn;
    private Button autoAcceptBtn;
    private UISprite bg;
    private UILabel titleLabel;
    private UILabel autoLabel;
    private UISprite line;
    private UISprite allBg;
    private UISprite titleBg;

    /// <summary>
    /// Page cursor starting at 1. init sets it, setData overwrites it and totalPages from each
    /// reply, and the page callbacks keep it within 1..totalPages.
    /// </summary>
    private int currentPage = 0;
	private int totalPages = 1;

    protected override void createChildren (){
        base.createChildren ();
    }

    private void initUI() { 
        // Runs from init instead of createChildren. isInitOver makes later init calls skip
        // rebuilding.
        if (isInitOver) return;
        isInitOver = true;

        allBg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 335, -211, null, null);
        allBg.SetDimensions(665, 327);
		allBg.depth = NGUITools.CalculateNextDepth(gameObject);
        titleBg = UICreate.createUISprite(gameObject, "titleBg1", 335, -27, null, null);
		titleBg.SetDimensions(672,30);
		titleBg.depth = NGUITools.CalculateNextDepth(gameObject) + 1;

        if (dragList == null) {

            dragList = new DragList(gameObject, new Vector4(210, -143, 668, 321), DragList.Horizontal, "dragList");
            // Each page is fetched from the server by the callbacks below, and the reply replaces
            // the list contents through setData.
            dragList.setCell<AuditListItem>(32 + 4, 668, 1, 1, 214, 0);
            dragList.setLocation(121, -66, -1);
            dragList.setBarLocation(665, -232, -1);
			dragList.depth = FactionUtil.dragListDepth + 3;
			dragList.isNeedToLoadNextData = true;
			dragList.isNeedToLoadLastData = true;
			dragList.autoRefreshNextPageCallBack = nextPageCallBack;
			dragList.autoRefreshLastPageCallBack = lastPageCallBack;
			dragList.setAutoRefreshPos(170, -183);
        }

        if (oneBtn == null) {
            oneBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 24);
            oneBtn.setText(LanUtil.getValue(100650));
            oneBtn.setLocation(96, -404, 0);
            oneBtn.name = "oneBtn";
            oneBtn.setSize(105, 52);
            oneBtn.onClick = onOneBtnClick;
            oneBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
			oneBtn.effectStyle(UILabel.Effect.None,new Color(0.3764706f, 0.14117648f, 0f ,1));
        }

        if (ignoreBtn == null) {
            ignoreBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 24);
            ignoreBtn.setText(LanUtil.getValue(100651));
            ignoreBtn.setLocation(305, -404, 0);
            ignoreBtn.name = "ignoreBtn";
            ignoreBtn.setSize(105, 52);
            ignoreBtn.onClick = ignoreBtnClick;
            ignoreBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
			ignoreBtn.effectStyle(UILabel.Effect.None,new Color(0.3764706f, 0.14117648f, 0f ,1));
        }

        if (autoAcceptBtn == null)
		{
			autoAcceptBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 24);
			autoAcceptBtn.setText(LanUtil.getValue(100677));
			autoAcceptBtn.setLocation(500, -404, 0);
			autoAcceptBtn.name = "autoAcceptBtn";
			autoAcceptBtn.setSize(105, 52);
			autoAcceptBtn.onClick = acceptBtnClick;
			autoAcceptBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
			autoAcceptBtn.effectStyle(UILabel.Effect.None,new Color(0.3764706f, 0.14117648f, 0f ,1));
        }
		
		if(titleLabel == null) {
			titleLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
			titleLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			titleLabel.name = "Titlelabel";
			titleLabel.transform.localPosition = new Vector3(70,-29,0);
			titleLabel.text = LanUtil.getValue(100709);
			titleLabel.color = Color.white;
			titleLabel.effectStyle = UILabel.Effect.None;
			LanUtil.ChangeToLabel(titleLabel,titleLabel.parent.gameObject);
		}

        if (autoLabel == null)
        {
            autoLabel = UICreate.createYellowLabel(gameObject, "label", 0, 0, 100, 30, 20);
			autoLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            autoLabel.name = "autoLabel";
            // The text is filled in by setData from FactionUtil.isAutoAccept. ShrinkContent keeps
            // longer text inside the 80x60 box.
            autoLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
            autoLabel.alignment = NGUIText.Alignment.Left;
            autoLabel.text = "";
            autoLabel.SetDimensions(80, 60);
            autoLabel.transform.localPosition = new Vector3(580, -403, 0);
        }
		
		//权限控制
		refreshFactionAuditPermission();
    }
	
	//审核列表下一页回调
	private void nextPageCallBack() {
		// If already on the last page, only a notice is shown. Otherwise the page advances by one,
		// capped at totalPages. For example, page 2 of 3 requests page 3, while page 3 of 3 only
		// shows the notice.
		if (currentPage >= totalPages) {
			OperateAlert.getInstance().show(LanUtil.getValue(104842));
			return;
		}

		currentPage++;
		if (currentPage >= totalPages) currentPage = totalPages;
		AppFacade.getInstance ().SendNotification ("sFactionAudit", currentPage);
	}

	//审核列表上一页回调
	private void lastPageCallBack() {
		// On page 1 or lower, only a notice is shown. Otherwise the page drops by one with a floor
		// of 1. For example, page 3 requests page 2.
		if (currentPage <= 1) {
			OperateAlert.getInstance().show(LanUtil.getValue(104827));
			return;
		}

		currentPage--;
		if (currentPage <= 1) currentPage = 1;
		AppFacade.getInstance ().SendNotification ("sFactionAudit", currentPage);
	}
	
	//权限控制
	public void refreshFactionAuditPermission() {
		// A single null check on oneBtn covers all four widgets because initUI creates them
		// together. Before initUI runs, nothing happens.
		if (oneBtn != null) {
			oneBtn.gameObject.SetActive(FactionUtil.isLeaderOrAssistant());
			ignoreBtn.gameObject.SetActive(FactionUtil.isLeaderOrAssistant());
			autoAcceptBtn.gameObject.SetActive(FactionUtil.isLeaderOrAssistant());
			autoLabel.gameObject.SetActive(FactionUtil.isLeaderOrAssistant());
		}
	}

    //一键审核
    private void onOneBtnClick(GameObject go) {
		// Gathers the id of every row the list currently holds, which is the page from the last
		// setData, and accepts them in one request. An empty list sends nothing.
		List<object> auditInfos = dragList.list.items;
        List<long> ids = new List<long>();

		var item_len = auditInfos.Count;
        for (var i = 0; i < item_len; i++)
        {
			var item = auditInfos[i];
            ids.Add((item as AuditItemVO).id);
        }

        if (ids.Count > 0)
        {
            AppFacade.getInstance().SendNotification("sAcceptFactionAudit", ids);
        }
    }

    //自动审核
    private void acceptBtnClick(GameObject go) {
		// Assistants can see this button, but only the leader opens the auto-accept window;
		// everyone else gets a notice.
		if(FactionUtil.isLeader()){
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FactionAutoAcceptWindow", 0, 0, null));
		}else{
			OperateAlert.getInstance().show(LanUtil.getValue("100688"));
		}
    }

    //忽略
    private void ignoreBtnClick(GameObject go) {
        // Same collection as the one-click accept, but the ids are sent with
        // "sRejectFactionAudit".
        List<object> auditInfos = dragList.list.items;
        List<long> ids = new List<long>();

		var item_len = auditInfos.Count;
        for (var i = 0; i < item_len; i++)
        {
			var item = auditInfos[i];
            ids.Add((item as AuditItemVO).id);
        }

        if (ids.Count > 0)
        {
            AppFacade.getInstance().SendNotification("sRejectFactionAudit", ids);
        }
    }
	
	
	public void setData(Hashtable result) {
		if(FactionUtil.isAutoAccept){
            // The auto-accept label is updated on every reply, even when result is null or the
            // list has not been built.
            autoLabel.text = LanUtil.getValue(100678);
        }else {
            autoLabel.text = LanUtil.getValue(100679);
        }
        
        if (dragList != null && result != null)
        {
            // pageNow and totalPages must be boxed int values for these casts to succeed.
            currentPage = (int)result["pageNow"];
            totalPages = (int)result["totalPages"];

            dragList.setListData(result["list"] as List<object>);
            dragList.refresh();
        }
	}

    //type 1为拒绝 2为接受
    public void rFactionOperationAudit(int type) {
		// Requests the current page again after an accept or reject result. For type 2 the list is
		// emptied straight away, until the next setData fills it again.
		AppFacade.getInstance ().SendNotification ("sFactionAudit", currentPage);

        if (type == 2)
        {
            dragList.setListData(new List<object>());
        }
    }
	
	public override void init() {
		// initUI must run before the permission refresh, which needs the buttons. The refresh is
		// repeated here because initUI returns early on later inits.
		initUI();
		// Resetting to page 1 makes every opening of the panel start from the first page.
		currentPage = 1;
        AppFacade.getInstance().SendNotification("sFactionAudit", currentPage);
		refreshFactionAuditPermission();
		AppFacade.getInstance ().SendNotification ("rHideFactionMenu");
	}
	
	public override void dispose() {
	}
	
	public bool isCreated(){
		return true;
	}
	

	
	public override string getTitle() {
		return LanUtil.getValue("100628");
	}
	
	public override string getEnglishTitle() {
		return "FactionAudit";
	}

	
	public override void clean() {
		// Disposes the list and sets it to null, then returns the buttons, labels and sprites to
		// UIPool.
		if (dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}

		UIPool.retrunButton(oneBtn);
		UIPool.retrunButton(ignoreBtn);
		UIPool.retrunButton(autoAcceptBtn);
		UIPool.retrunUILabel(titleLabel);
		UIPool.retrunUILabel(autoLabel);
		UIPool.retrunUISprite(allBg);
		UIPool.retrunUISprite(titleBg);
	}
}
