/*
 * Builds a window for another guild's member list. It has four summary labels with fixed starting
 * texts, four centered column headers made by creaeLabel, and a drag list of OtherFactionListCell
 * rows 48 high. No mediator is registered, so OnStart only builds the layout.
 */
using UnityEngine;
using Proto;
using ProtoBuf;
using System.Collections.Generic;
using AssemblyCSharp;

public class OtherFactionInfoWindow : Window {
	
	private DragList lstFaction;
	private UILabel lblName;
	private UILabel lblBattle;
	private UILabel lblServer;
	private UILabel lblLeader;

	protected override void OnStart (){
		initUI();
	}

	private void initUI(){
		setSize(682,406);
		setBGStyle("cellbg1");
		UICreate.createUISprite(this.content,"defaultBaseboard2",341,-180).SetDimensions(656,329);
		UICreate.createUISprite(this.content,"defaultBaseboard6",341,-197).SetDimensions(635,273);
		UICreate.createUISprite(this.content,"titleBg4",348,-38).SetDimensions(650,33);
		
		lblName = UICreate.createBlackLabel(this.content, "仙盟名称:",	77, 24, 100, 30, 20);
		lblBattle = UICreate.createBlackLabel(this.content, "总战力:9999999",	320, 24, 100, 30, 20);
		lblServer = UICreate.createBlackLabel(this.content, "服务器:纵横三阶",	98, -2, 100, 30, 20);
		lblLeader = UICreate.createBlackLabel(this.content, "盟  主:奥特曼怪兽",	327, -2, 100, 30, 20);

		creaeLabel("名字",111,-39);
		creaeLabel("等级",250,-39);
		creaeLabel("职业",400,-39);
		creaeLabel("战斗力",552,-39);
		
		lstFaction = new DragList(this.gameObject,new Vector4(-12,-110,635,265),DragList.Horizontal,"dragList");
		lstFaction.setCell<OtherFactionListCell>(48,635,1,1,0,0);
		lstFaction.setLocation(346,-138);
		lstFaction.depth = PopupUtil.z + 1;

		//测试数据
		List<object> list = new List<object>();
		for (int i = 0; i < 20;i++)list.Add (i);
		lstFaction.setListData(list);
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

	public void setData(Proto.Proto50101519 data){
	}
	
	public override void destroy (){
		base.destroy ();
	}
}
