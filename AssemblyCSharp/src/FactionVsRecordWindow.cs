/*
 * Shows the player's match record: one FactionRecordListCell row per entry of the reply's
 * military_exploits_list, plus a red eliminated line. initUI builds the headers and list and sends
 * sPeakMyRecord, OnStart then registers the mediator that carries the rPeakMyRecord reply to
 * setData, and destroy removes it.
 */
using UnityEngine;
using Proto;
using ProtoBuf;
using System.Collections.Generic;
using AssemblyCSharp;

public class FactionVsRecordWindow : Window {

	private DragList lstRecord;
	private UILabel lblResult;
	private FactionVsRecordMediator mediator;
	
	protected override void OnStart (){
		initUI();
		mediator = new FactionVsRecordMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}
	
	private void initUI(){
		setSize(682,369);
		eu.depth = -1;
		setBGStyle("cellbg1");
		UICreate.createUISprite(this.content,"defaultBaseboard2",341,-161).SetDimensions(656,290);
		UICreate.createUISprite(this.content,"defaultBaseboard6",341,-168).SetDimensions(635,202);
		UICreate.createUISprite(this.content,"titleBg4",356,-43).SetDimensions(650,33);
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","title_bg","uiatlas"),322,14).SetDimensions(416,33);
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","record","uiatlas"),321,16).depth = 2;
		
		creaeLabel("场次",102,-45);
		creaeLabel("对手",242,-45);
		creaeLabel("结果",530,-45);

		lblResult = UICreate.createNormalLabel(content,"您的战队已被淘汰",248,-277,230,30,24);
		lblResult.color = Color.red;
		lblResult.gameObject.SetActive(false);

		lstRecord = new DragList(this.gameObject,new Vector4(15,-70,638,198),DragList.Horizontal,"dragList");
		lstRecord.setCell<FactionRecordListCell>(74,627,1,1,0,0);
		lstRecord.setLocation(308,-140);
		lstRecord.depth = PopupUtil.z + 1;

		AppFacade.getInstance().SendNotification("sPeakMyRecord");
	}

	/// <summary>
	/// Centers a header on the given point in content with no text effect. The pivot is set before
	/// the position, so the point is the label's middle.
	/// </summary>
	private void creaeLabel(string title,int x, int y){
		UILabel lbl = UICreate.createLabel(this.content,title,0,0,100,30,20);
		lbl.effectStyle = UILabel.Effect.None;
		lbl.pivot =UIWidget.Pivot.Center;
		lbl.transform.localPosition = new Vector3(x,y,0);
	}


	public void setData(Proto.Proto50101520 data){
		// The proto list is copied into a List<object> for the drag list. Dragging is on only past
		// six rows, so seven entries scroll and six stay fixed. The eliminated line shows only
		// when is_knockout is 1.
		List<object> list = new List<object>();
		for (int i = 0; i < data.military_exploits_list.Count;i++)list.Add (data.military_exploits_list[i]);
		lstRecord.setListData(list);
		lstRecord.dragable(list.Count > 6);
		lblResult.gameObject.SetActive(data.is_knockout == 1);
	}
	
	public override void destroy (){
		base.destroy ();
		AppFacade.getInstance().RemoveMediator("FactionVsRecordMediator");
	}
}
