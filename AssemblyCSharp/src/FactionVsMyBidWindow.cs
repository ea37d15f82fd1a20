/*
 * Shows the player's bets, one row per round, in a drag list of MyBidListCell. OnStart builds the
 * layout, which already sends sPeakMyBidInfo, and then registers the mediator that hands the
 * rPeakMyBidInfo reply to setData. destroy removes that mediator.
 */
using UnityEngine;
using Proto;
using ProtoBuf;
using AssemblyCSharp;

public class FactionVsMyBidWindow : Window {

	private DragList lstRound;

	private FactionVsMyBidMediator mediator;

	protected override void OnStart (){
		initUI();
		mediator = new FactionVsMyBidMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	private void initUI(){
		setSize(615,298);
		eu.depth = -1;
		setBGStyle("cellbg1");
		UICreate.createUISprite(this.content,"defaultBaseboard2",307,-126).SetDimensions(585,215);
		UICreate.createUISprite(this.content,"defaultBaseboard6",307,-144).SetDimensions(563,161);
		UICreate.createUISprite(this.content,"titleBg4",307,-41).SetDimensions(578,33);
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","title_bg","uiatlas"),307,14);

		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","my_bid","uiatlas"),325,16).depth = 2;

		UICreate.createNormalLabel(content,"场次",85,-33,100,30,20);
		UICreate.createNormalLabel(content,"下注详情",345,-33,100,30,20);

		lstRound = new DragList(this.gameObject,new Vector4(0,-78,562,160),DragList.Horizontal,"dragList");
		lstRound.setCell<MyBidListCell>(32,562,1,1,0,0);
		lstRound.setLocation(308,-119);
		lstRound.depth = PopupUtil.z + 1;

		// This is sent before the mediator exists, so the reply has to come back after OnStart
		// finishes to be shown.
		AppFacade.getInstance().SendNotification("sPeakMyBidInfo");
	}

	public void setData(System.Collections.Generic.List<object> list){
		// Each reply replaces the whole list.
		lstRound.setListData(list);
	}

    public  override void destroy (){

		base.destroy ();
		// Removing the mediator by name stops further replies from reaching this window.
		AppFacade.getInstance().RemoveMediator("FactionVsMyBidMediator");
    }
}
