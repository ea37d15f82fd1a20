/*
 * Shows one side of a finished combat, chosen by isWin, as a slot with the team icon and four
 * labels for name, average force, survivors and remaining blood percentage. Everything is read
 * once in Start from the shared FactionVSData.combatResultData. isWin and that data must therefore
 * be set before the component first runs.
 */
using UnityEngine;

public class FactionMemberResultCell : MonoBehaviour {

	private UILabel lblName;
	private UILabel lblBattle;
	private UILabel lblLeft;
	private UILabel lblHp;
	public bool isWin;

	private UISprite teamIcon;

	// Use this for initialization
	void Start () {
		initUI();
	}
	
	private void initUI(){
		UICreate.createUISprite(gameObject,"single_grid",0,0).SetDimensions(76,76);
		if(isWin){
			// The atlas name adds one to the icon index, so an index of 0 loads team_1.
			teamIcon=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("factionVS","team_"+(FactionVSData.combatResultData.win_team_icon+1),"uiatlas"));
			teamIcon.depth=2;
			lblName=UICreate.createNormalLabel(gameObject,"战队:"+FactionVSData.combatResultData.win_team_name,55,44,200,30,20);
			lblBattle=UICreate.createNormalLabel(gameObject,"平均战力:"+FactionVSData.combatResultData.win_team_force,55,20,200,30,20);
			lblLeft=UICreate.createNormalLabel(gameObject,"存活人数:"+FactionVSData.combatResultData.win_alive_teamer,55,-2,200,30,20);
			lblHp=UICreate.createNormalLabel(gameObject,string.Format("剩余血量比:{0}%",FactionVSData.combatResultData.win_left_blood),55,-25,200,30,20);
		}else{
			teamIcon=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("factionVS","team_"+(FactionVSData.combatResultData.loss_team_icon+1),"uiatlas"));
			teamIcon.depth=2;
			lblName=UICreate.createNormalLabel(gameObject,"战队:"+FactionVSData.combatResultData.loss_team_name,55,44,200,30,20);
			lblBattle=UICreate.createNormalLabel(gameObject,"平均战力:"+FactionVSData.combatResultData.loss_team_force,55,20,200,30,20);
			lblLeft=UICreate.createNormalLabel(gameObject,"存活人数:"+FactionVSData.combatResultData.loss_alive_teamer,55,-2,200,30,20);
			lblHp=UICreate.createNormalLabel(gameObject,string.Format("剩余血量比:{0}%",FactionVSData.combatResultData.loss_left_blood),55,-25,200,30,20);
		}
	}
}
