/*
 * Draws the faction hall: level text, an experience bar and a grid of activity icons built from
 * FactionUtil.config. createChildren builds everything, sets isInitOver, then calls setData, which
 * reads the player's faction level and experience. rSalary loads a highlight effect when the flag
 * is 1 and destroys it otherwise. It then passes the flag to the factionSalary icon, or keeps it
 * in _hasSalary for createChildren to replay if no such icon exists yet.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

/**
 * 军团大厅面板
 */
public class HallPanel : FactionBasePanel {
	
	private UIAtlasSimpleBg iconImage;
	
	private UILabel lvlTipsLabel;
	private ProgressBar bar;
	private UIPanel bgcontain;
	private UIPanel contain;
	private List<FactionIconItem> iconList;
	private UILabel roleTipsText;
	private UISprite containerBg;
	private UISprite exptitle;
	
	protected override void createChildren (){
		base.createChildren ();
		iconList = new List<FactionIconItem>();
		instance = this;
			
		if (containerBg == null) {
			containerBg = UICreate.createUISprite (gameObject, "defaultBaseboard6", 335, -263,null,null);
			containerBg.SetDimensions(665, 315);
		
		}
		
		if (exptitle == null) {
			exptitle = UICreate.createUISprite (gameObject, "titleBg1", 353, -42,null,null);
			exptitle.SetDimensions(490, 30);
		}

		if (iconImage == null) {
			var atlas_path = UrlManager.ModuleAtlasPath("faction","faction_icon","uiatlas");
			iconImage = UICreate.createUIAtlasSimpleBg (gameObject, atlas_path, 60, -54, 80, 80, 0);
			iconImage.setLocation (60, -54, 0);
		}
		
		if(lvlTipsLabel == null) {
			lvlTipsLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
			lvlTipsLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			lvlTipsLabel.name = "lvlTipsLabel";
			lvlTipsLabel.transform.localPosition = new Vector3(136,-43,0);
			lvlTipsLabel.SetDimensions(400,40);
			lvlTipsLabel.effectStyle = UILabel.Effect.None;
			lvlTipsLabel.fontSize = 20;
		}
		
		if (bar == null) {
			bar = UICreate.createProgressBar (gameObject);
			bar.setSize (425, 30);
			bar.setLocation (128, -78);
			bar.setMax(100);
			bar.setValue(1);
			bar.setText("1/100");
			bar.styleName = "ProgressBarGreen";
		}
		
		roleTipsText = UICreate.createHyLabel (gameObject, LanUtil.getValue(100685), 620, -82,onClickIntroduceHandler);
		roleTipsText.fontSize = 22;
		
		Dictionary<string, object> activityConfig = null;
		List<object> activityList = FactionUtil.config["activitys"] as List<object>;
		for(int i = 0; i < activityList.Count; i ++) {
			activityConfig = activityList[i] as Dictionary<string, object>;
			FactionIconItem iconItem = null;
			GameObject iconItemGo = new GameObject();
			iconItem = iconItemGo.AddComponent<FactionIconItem>();
			// Each icon object is named after its config res value so getIconByName can find it
			// later.
			iconItemGo.name = activityConfig["res"].ToString();
			iconItemGo.layer = gameObject.layer;
			iconItemGo.transform.parent = gameObject.transform;
			// Icons are laid out four per row, with 155-pixel columns and 140-pixel rows. For
			// example, i = 5 lands at (210, -285).
			iconItem.setLocation(55 + i % 4 * 155, -145 - i/4 * 140, 0);
			iconItem.setValue(activityConfig);
			iconList.Add(iconItem);
		}

		isInitOver = true;
		setData ();
		// Replays a salary flag that rSalary received before the icons existed.
		if (_hasSalary != -1) {
			rSalary (_hasSalary);
		}
	}
	
	/**
	 * 查看军团说明
	 */
	private void onClickIntroduceHandler(GameObject go){  
		IntroduceWindow.getInstance(FactionUtil.config["factionTips"].ToString(),-1).show();
	}

	public void setData() {
		if(!isInitOver) return;
		
		// Below the max level, the text shows the level, the experience still needed (totalExp -
		// currentExp) and the next level. For example, level 3 at 400/1000 shows 600 needed for
		// level 4. At max level only the level is shown.
		if(PlayerData.getInstance().data.factionVo.lvl < Convert.ToInt32(FactionUtil.config["factionMaxLv"])){
			lvlTipsLabel.text = string.Format(LanUtil.getValue("100622"),
			                                      PlayerData.getInstance().data.factionVo.lvl,
			                                      (PlayerData.getInstance().data.factionVo.totalExp - PlayerData.getInstance().data.factionVo.currentExp),
			                                      (PlayerData.getInstance().data.factionVo.lvl+1));
		}else{
			lvlTipsLabel.text = string.Format(LanUtil.getValue("100713"),PlayerData.getInstance().data.factionVo.lvl);
		}
		bar.setMax(PlayerData.getInstance().data.factionVo.totalExp);
		bar.setValue(PlayerData.getInstance().data.factionVo.currentExp);
		bar.setText(PlayerData.getInstance().data.factionVo.currentExp + "/" +PlayerData.getInstance().data.factionVo.totalExp);
	}
	
	/// <summary>
	/// -1 means no salary flag is waiting to be replayed.
	/// </summary>
	private int _hasSalary = -1;

	public void ShowSalary(bool visible){
		// Only toggles an effect that has already loaded; while the load is pending there is
		// nothing to show or hide.
		if(currentItemEffect != null)
			currentItemEffect.gameObject.SetActive (visible);
	}
		
	/// <summary>
	/// Blocks a second load request while the first effect has not arrived yet. It is reset when
	/// the effect is destroyed.
	/// </summary>
	private bool is_first=true;
	//可领工资
	public static int has = -1; 

	public void rSalary(int hasSalary){

		has = hasSalary;
		// A flag of 1 starts a single asynchronous effect load. Any other value destroys an
		// existing effect and allows a new load later.
		if(hasSalary == 1){
			if(currentItemEffect == null)
				if(is_first)
				{
					LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_XM_FL","effects"),freeLoad,null,null,null,2);
					is_first = false;
				}

		}else{
			if(currentItemEffect != null) {
				GameObject.Destroy(currentItemEffect);
				currentItemEffect = null;
				is_first = true;
			}
		}

		FactionIconItem item = getIconByName ("factionSalary");
		if (item != null)
		{
			item.showSalaryTip(hasSalary);
		}
		else
		{
			// No icon named factionSalary yet, so the flag is kept for createChildren to apply.
			_hasSalary = hasSalary;
		}
	}
	
	private GameObject currentItemEffect;
	
	public void freeLoad(LoadParam param){
		// Load callback. It puts the loaded effect under this panel, resets its shaders, then
		// releases the loaded resource by its url.
		if( this.gameObject == null ) return ;
		currentItemEffect = (Instantiate(param.assetbundle.Load("GUI_XM_FL", typeof(GameObject)))as GameObject);
		currentItemEffect.transform.parent = this.gameObject.transform;
		currentItemEffect.transform.localPosition = new Vector3(103.5f,-181,1);
		currentItemEffect.name = "currentItemEffect";
		EffectUitl.resetShader(currentItemEffect.transform);
		LoadManager.getInstance().removeResource(param.url);
	}
	
	private FactionIconItem getIconByName ( string btnName ){
		// Linear search by GameObject name. The first match wins, and null is returned when
		// iconList is null or nothing matches.
		FactionIconItem curFactionIconItem =null;
		if( iconList == null ) return null;
		int len = iconList.Count;
		FactionIconItem factionIconItem;
		for(int i = 0 ; i < len ; i++){
			factionIconItem = iconList[i];
			if(factionIconItem.name == btnName){
				curFactionIconItem = factionIconItem;
				break;
			}
		}	
		return curFactionIconItem;
	}
	
	public static HallPanel instance;

	public override void init() {
		AppFacade.getInstance ().SendNotification ("rHideFactionMenu");
	}
	public override void dispose() {
	}

	public bool isCreated(){
		return true;
	}
	

	
	public override string getTitle() {
		return LanUtil.getValue("100624");
	}
	
	public override string getEnglishTitle() {
		return "HallPanel";
	}
	
	public override void clean() {
		if( containerBg != null ){
			GameObject.Destroy( containerBg.gameObject );
			containerBg = null;
		}
		if( exptitle != null ){
			GameObject.Destroy( exptitle.gameObject );
			exptitle = null;
		}
		if(iconImage != null) {
			iconImage.Clean();
			iconImage = null;
		}
		if(iconList != null){
			FactionIconItem icon;
			int len = iconList.Count;
			for(int i = 0 ; i < len ; i++){
				icon = iconList[i];
				icon.clean();
			}
			iconList.Clear();
			iconList = null;
		}
		
		UIPool.retrunUILabel(lvlTipsLabel);
		lvlTipsLabel = null;
		// Resetting isInitOver makes setData return early instead of touching the labels that were
		// given back.
		isInitOver = false;
		UIPool.retrunUILabel (roleTipsText);
	}
}
