using UnityEngine;
using Proto;

public class FactionMemberCell : MonoBehaviour {

	public bool isLeader=false;
	private UILabel lblName;
	private UILabel lblLvl;
	private UILabel lblBattle;

	private UIAtlasSimpleBg headIcon;

	void Start () {
	
	}
	
	private void initUI(){
		UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("factionVS","bg3","uiatlas"),160,0).SetDimensions(247,74);
		// Only leaders get the team badge, so isLeader must be set before setData runs.
		if(isLeader)UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("factionVS","team","uiatlas"),-37,24).depth=2;
		lblName=UICreate.createNormalLabel(gameObject,"",46,29,200,30,20);
		lblLvl=UICreate.createNormalLabel(gameObject,"",46,7,200,30,20);
		lblBattle=UICreate.createNormalLabel(gameObject,"",46,-12,200,30,20);
	}
	
	public void setData(ProtoTeamer data){
		// The background and labels are built on the first call; later calls refill them.
		if(lblName==null)initUI();
		// The head icon is built on the first call; a later call points it at the new career.
		string headUrl=UrlManager.ModuleAtlasPath("factionVS","career_f_"+data.role_career,"uiatlas");
		if(headIcon==null)headIcon=UICreate.createUIAtlasSimpleBg(gameObject,headUrl);
		else headIcon.Url=headUrl;
		lblName.text="名称:"+data.role_name;
		lblLvl.text="等级:"+transLvl(data.role_level);
		lblBattle.text="战斗力:"+data.role_force;
	}
	
	private string transLvl(int lvl){
		// Levels from 1000 up are split into two parts for the formatted text, so 2035 passes 2 and
		// 35.
		if(lvl>=1000)
			return string.Format(LanUtil.getValue("100362"),lvl/1000,lvl%1000);
		else
			return (lvl%1000)+LanUtil.getValue("100363");
	}
}
