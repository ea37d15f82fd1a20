/*
 * initUI builds the layout and, when FactionVSData.combatResultData is set, sends it with
 * sPeakCombatResult. OnStart then registers the mediator that delivers the Proto50101519 reply to
 * setData, and destroy removes it. Without that stored data no request is sent, and the window
 * keeps its initial texts.
 */
using UnityEngine;
using Proto;
using ProtoBuf;
using AssemblyCSharp;

/// <summary>
/// Head-to-head result window: two team labels on top, a third below, and a state line; the
/// round's games as rows, and the last fight's two sides when the result push left them.
/// </summary>
public class FactionVsResultWindow : Window {

	private UILabel lblTeamName1;
	private UILabel lblTeamName2;
	private UILabel lblTeamName3;
	private UILabel lblState;
	private DragList lstRound;
	private FactionVsResultMediator mediator;
	
	protected override void OnStart (){
		initUI();
		mediator = new FactionVsResultMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}
	
	private void initUI(){
		setSize(556,315);
		setBGStyle("cellbg1");
		UICreate.createUISprite(this.content,"defaultBaseboard2",278,-134).SetDimensions(532,237);
		UICreate.createUISprite(this.content,"defaultBaseboard6",278,-134).SetDimensions(510,217);
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","PK","uiatlas"),280,-120).depth=1;
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","title_bg","uiatlas"),292,15).SetDimensions(416,33);
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","result_1","uiatlas"),290,16);
		UIAtlasSimpleBg bg2 = UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","title_bg2","uiatlas"),424,-59);
		bg2.depth=1;
		bg2.setSize(189,36);
		// Each team label is centered on its own title background. lblTeamName2 sits at the right,
		// lblTeamName3 at the left and lblTeamName1 below them.
		lblTeamName2 = UICreate.createNormalLabel(bg2.gameObject,"",0,0,bg2.w,30,20);
		lblTeamName2.pivot =UIWidget.Pivot.Center;
		lblTeamName2.transform.localPosition = new Vector3(0,0,0);

		UIAtlasSimpleBg bg3 = UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","title_bg2","uiatlas"),134,-59);
		bg3.depth=1;
		bg3.setSize(189,36);
		lblTeamName3 = UICreate.createNormalLabel(bg3.gameObject,"",0,0,bg3.w,30,20);
		lblTeamName3.pivot =UIWidget.Pivot.Center;
		lblTeamName3.transform.localPosition = new Vector3(0,0,0);

		UIAtlasSimpleBg bg1 = UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","title_bg2","uiatlas"),284,-201);
		bg1.depth=1;
		bg1.setSize(189,36);
		lblTeamName1 = UICreate.createNormalLabel(bg1.gameObject,"",0,0,bg1.w,30,20);
		lblTeamName1.pivot =UIWidget.Pivot.Center;
		lblTeamName1.transform.localPosition = new Vector3(0,0,0);

		// Starts with the green in-progress text until setData runs.
		lblState = UICreate.createNormalLabel(content,"[00ff00]比赛中....[-]",239,-220,bg1.w,30,20);

		lstRound = new DragList(content,new Vector4(20,-250,520,60),DragList.Horizontal,"dragList");
		lstRound.setCell<FactionRoundListCell>(32,520,1,1,0,0);
		// The result push leaves the last fight's two sides for this window, which asks for that
		// match's rounds.
		if(FactionVSData.combatResultData != null){
			// The left member cell is flagged as the winner; the right one keeps its default.
			UICreate.create<FactionMemberResultCell>(content,60,-130).isWin = true;
			UICreate.create<FactionMemberResultCell>(content,380,-130);
			AppFacade.getInstance().SendNotification("sPeakCombatResult", FactionVSData.combatResultData);
		}
	}

	

	/// <summary>
	/// Shows both teams, the winner below, the state, and the round and each of its games as rows.
	/// </summary>
	public void setData(Proto.Proto50101519 data){
		lblTeamName3.text = data.left_team_name;
		lblTeamName2.text = data.right_team_name;
		lblTeamName1.text = data.win_team_name;
		// Only fight_result 2 counts as finished; every other value shows the in-progress text.
		lblState.text = data.fight_result == 2 ? "[ff0000]比赛结束[-]" : "[00ff00]比赛中....[-]";
		System.Collections.Generic.List<object> rows = new System.Collections.Generic.List<object>();
		// The first row carries promot_turns and fight_result. Each round then adds a row with its
		// turns, a leftResult flag that is true only when left_result is 1, and its result, so two
		// rounds give three rows.
		rows.Add(new System.Collections.Generic.Dictionary<string,object>{{"promot_turns",data.promot_turns},{"fight_result",data.fight_result}});
		foreach (ProtoCombatRound round in data.round_list)
			rows.Add(new System.Collections.Generic.Dictionary<string,object>{{"turns",round.turns},{"leftResult",round.left_result==1},{"result",round.result}});
		lstRound.setListData(rows);
	}
	
	public override void destroy (){
		base.destroy ();
		AppFacade.getInstance().RemoveMediator("FactionVsResultMediator");
	}
}
