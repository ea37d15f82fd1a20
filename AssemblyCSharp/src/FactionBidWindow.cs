/*
 * Lets the player bet copper on one of two teams in a match. OnStart builds the layout and
 * registers a mediator, which destroy removes again by name. setData and setBidList fill the two
 * team cells and three amount buttons. Clicking a cell or an amount button moves a highlight there
 * and records selectTeam or copper. onBid checks the player's copper before a confirmation dialog
 * whose callback sends a sPeakBid notification with turns, team and amount.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class FactionBidWindow:Window
{
	private Button btnBid;
	/// <summary>
	/// Team id the bet goes on; 0 until setData or a cell click sets it.
	/// </summary>
	private long selectTeam=0;
	/// <summary>
	/// Bet amount, parsed from the name of the last chosen amount button.
	/// </summary>
	private int copper=0;
	private Cell cell1;
	private Cell cell2;
	private Cell cell3;

	private UISprite btn1;
	private UISprite btn2;
	private UISprite btn3;
	private UISprite select_bg;
	private UIAtlasSimpleBg select_bg2;
	private GameObject container;
	
	private FactionVsBidMediator mediator;

	private Proto.Proto50101510 data1,data2;

	protected override void OnStart ()
	{
		initUI();
		mediator=new FactionVsBidMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}
	
	private void initUI(){
		setSize(644,431);
		this.depth=-1;
		setBGStyle("cellbg1");
		UICreate.createUISprite(content,"defaultBaseboard2",321,-147,null).SetDimensions(619,254);
		UICreate.createUISprite(content,"defaultBaseboard6",321,-147,null).SetDimensions(598,232);
		
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","title_bg","uiatlas"),322,11).SetDimensions(416,33);
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","guess","uiatlas"),321,13).depth=2;
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","PK","uiatlas"),321,-106).depth=1;
		UICreate.createNormalLabel(content,"[1b241b]下注金额:[-]",50,-293,150,30,24);
		
		container=UICreate.createGameObject(content);
		// The cells live in their own panel, drawn three depth steps above the parent so they sit
		// over the window content.
		container.AddComponent<UIPanel>().depth=getParentDepth()+3;
		cell1 =UICreate.create<Cell>(container,147,-84);
		cell2 =UICreate.create<Cell>(container,497,-84);
		cell3 =UICreate.create<Cell>(container,324,-215);
		
		UIEventListener.Get(cell1.gameObject).onClick=onClick;
		UIEventListener.Get(cell2.gameObject).onClick=onClick;
		UIEventListener.Get(cell3.gameObject).onClick=onClick;
		
		// Starts over cell1, matching the selection setData makes on its first call.
		select_bg=UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","select_bg","uiatlas"),147,-84);
		select_bg.depth=1;
		select_bg.SetDimensions(232,88);

		// Highlight for the chosen amount, starting on btn1; the scale squeezes it vertically to
		// 58 percent.
		select_bg2=UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","select_bg","uiatlas"),212,-300);
		select_bg2.depth=1;
		select_bg2.SetDimensions(106,64);
		select_bg2.SetLocScale(1f,0.58f,1);

		btn1=UICreate.createUISprite(content,"button_middle",212,-300,this.onSelect);
		btn1.SetDimensions(100,34);
		UICreate.createNormalLabel(btn1.gameObject,"",-31,9,100,30,21);

		btn2=UICreate.createUISprite(content,"button_middle",323,-300,this.onSelect);
		btn2.SetDimensions(100,34);
		UICreate.createNormalLabel(btn2.gameObject,"",-31,9,100,30,21);


		btn3=UICreate.createUISprite(content,"button_middle",432,-300,this.onSelect);
		btn3.SetDimensions(100,34);
		UICreate.createNormalLabel(btn3.gameObject,"",-31,9,100,30,21);

		btnBid=UICreate.createButton(content,"下 注",323,-348,100,48);
		btnBid.onClick=this.onBid;
	}
	
	/// <summary>
	/// The first team's info fills the first cell and is selected, where the highlight starts; the
	/// other team fills the second. A team that is shown again keeps its cell.
	/// </summary>
	public void setData(Proto.Proto50101510 data){
		if(data1==null)selectTeam=data.team_id;
		if(data1==null||data1.team_id==data.team_id){
			data1=data;
			cell1.setData(data);
		}else{
			data2=data;
			cell2.setData(data);
		}
	}

	/// <summary>
	/// 设置下注列表
	/// </summary>
	public void setBidList(List<int> list){
		// Each button's name stores its amount, which onSelect parses into copper; the list needs
		// at least three entries.
		btn1.name=list[0].ToString();
		btn1.transform.GetChild(0).GetComponent<UILabel>().text=btn1.name;

		btn2.name=list[1].ToString();
		btn2.transform.GetChild(0).GetComponent<UILabel>().text=btn2.name;

		btn3.name=list[2].ToString();
		btn3.transform.GetChild(0).GetComponent<UILabel>().text=btn3.name;

		// Selects the first amount by default, so a bet has an amount even without a click.
		onSelect(btn1.gameObject);
	}
	
	private void onClick(GameObject g){
		// Moves the team highlight onto the clicked cell, whose team the bet goes on.
		select_bg.transform.localPosition=g.transform.localPosition;
		Proto.Proto50101510 team=g==cell1.gameObject?data1:g==cell2.gameObject?data2:null;
		if(team!=null)selectTeam=team.team_id;
	}

	private void onSelect(GameObject g){
		select_bg2.transform.localPosition=g.transform.localPosition;
		copper=int.Parse(g.name);
	}

	
	private void onBid(GameObject g){
		// Copper and bound copper are added together, so a 300 bet passes with 200 of each.
		if(PlayerData.getInstance().data.moneyData.copper+PlayerData.getInstance().data.moneyData.bind_coppper<copper)
			OperateAlert.getInstance().show("铜钱不足");
		else
			MyAlert.getInstance().showWindow(string.Format("[1a251b]是否下注[24b003]{0}[-]战队[24b003]{1}[-]铜钱?[-]",selectTeam == data1.team_id?data1.team_name:data2.team_name,copper),bid,"",null);
	}
	
	private void bid(){
		// turns comes from setTurns; until that is called it stays 0 and is sent as such.
		AppFacade.getInstance().SendNotification("sPeakBid",new List<object>(){turns,selectTeam,copper});
	}
	
	private int turns;
	public void setTurns(int turns){
		this.turns=turns;
	}

	public override void destroy ()
	{
		base.destroy ();
		AppFacade.getInstance().RemoveMediator("FactionVsBidMediator");
	}

	/// <summary>
	/// 项
	/// </summary>
	class Cell:MonoBehaviour{
		private UILabel lblName;
		private UILabel lblBattle;
		private UILabel lblServerName;

		void Start(){
			// The collider gives the cell a click area; without it the onClick listeners set by
			// the window get no events.
			gameObject.AddComponent<BoxCollider>().size=new Vector3(220,78,1);
			UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("factionVS","name_bg","uiatlas")).SetDimensions(221,76);
			lblName=UICreate.createNormalLabel(gameObject,"仙盟名称:",-102,29,200,30,20);
			lblBattle=UICreate.createNormalLabel(gameObject,"总战力:",-82,7,200,30,20);
			lblServerName=UICreate.createNormalLabel(gameObject,"服务器:",-82,-15,200,30,20);
		}

		/// <summary>
		/// Relies on Start having built the labels, so it must run after the cell has started.
		/// </summary>
		public void setData(Proto.Proto50101510 data){
			lblName.text="仙盟名称:"+data.team_name;
			lblBattle.text="总战力:"+data.team_force;
			lblServerName.text="服务器:"+data.server_name;
		}
	}
}
