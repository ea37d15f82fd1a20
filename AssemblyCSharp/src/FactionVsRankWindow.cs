/*
 * Shows the team worth ranking page by page in a drag list of FactionRankListCell. initUI asks for
 * the first page with sPeakWorthRank and argument 0, and OnStart then registers the mediator that
 * brings each rPeakWorthRank reply to setData. The list's next-page callback asks for more with
 * argument 1, and destroy removes the mediator.
 */
using UnityEngine;
using Proto;
using ProtoBuf;
using AssemblyCSharp;

public class FactionVsRankWindow : Window {

	private DragList lstRank;

	private FactionVsRankMediator mediator;

	protected override void OnStart (){
		initUI();
		mediator = new FactionVsRankMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	private void initUI(){
		setSize(615,455);
		eu.depth = -1;
		setBGStyle("cellbg1");
		UICreate.createUISprite(this.content,"defaultBaseboard2",307,-206).SetDimensions(581,373);
		UICreate.createUISprite(this.content,"defaultBaseboard6",307,-224).SetDimensions(563,322);
		UICreate.createUISprite(this.content,"titleBg4",307,-41).SetDimensions(578,33);
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","title_bg","uiatlas"),307,14);

		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","rank","uiatlas"),325,16).depth = 2;

		UICreate.createNormalLabel(content,"身价名次",65,-33,100,30,20);
		UICreate.createNormalLabel(content,"战队",220,-33,100,30,20);
		UICreate.createNormalLabel(content,"平均战斗力",332,-33,100,30,20);
		UICreate.createNormalLabel(content,"身价",496,-33,100,30,20);


		lstRank = new DragList(this.gameObject,new Vector4(0,-141,565,321),DragList.Horizontal,"dragList");
		lstRank.setCell<FactionRankListCell>(32,562,1,1,0,0);
		lstRank.setLocation(308,-134);
		// Next-page loading is switched on, and refreshCallBack is handed to the list as its
		// next-page callback along with the auto-refresh point 211,-421.
		lstRank.isNeedToLoadNextData = true;
		lstRank.autoRefreshNextPageCallBack = this.refreshCallBack;
		lstRank.setAutoRefreshPos(211,-421);
		lstRank.depth = PopupUtil.z + 1;

		AppFacade.getInstance().SendNotification("sPeakWorthRank", 0);

	}

	/// <summary>
	/// The first reply fills the list; each later one is the next page, added under it.
	/// </summary>
	public void setData(System.Collections.Generic.List<object> list){
		// The tile list's item count decides between set and append. So if the first reply is
		// empty, the next one is also set rather than appended.
		if (lstRank.getTileList.items.Count == 0) lstRank.setListData(list);
		else lstRank.addNewData(list);
	}

	public void refreshCallBack(){
		AppFacade.getInstance().SendNotification("sPeakWorthRank", 1);
	}

    public  override void destroy (){

		base.destroy ();
		AppFacade.getInstance().RemoveMediator("FactionVsRankMediator");
    }
}
