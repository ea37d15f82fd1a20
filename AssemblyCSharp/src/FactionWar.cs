/*
 * The faction war tab. Once per instance it builds a titled background frame, a multi-line
 * description read from the "faction" config, and a button that opens the hegemony ranking window.
 * init builds the UI, then sends notifications that request the fighting state and hide the
 * faction menu. clean returns the frame, label and button to UIPool.
 */
using UnityEngine;
using AssemblyCSharp;

public class FactionWar : FactionBasePanel
{
	private UILabel hegeDesc;
	private Button hegemonyRankBtn;

	private FactionBg[] bg;

	protected override void createChildren(){
		base.createChildren();
	}
	private void initUI(){
		// isInitOver makes the build run once, so later init calls skip everything here, including
		// the description text.
		if (isInitOver) return;
		isInitOver = true;
		
		// The array holds one frame, and clean loops over exactly that one entry.
		bg = new FactionBg[1];
		bg[0] = new FactionBg(gameObject,"factionContend",347 - 6,-123 +1,  104, 180);
		
		if(hegemonyRankBtn == null){
			hegemonyRankBtn =  UICreate.createButton (this.gameObject, "button", 0, 0,125, 60,19);
			hegemonyRankBtn.setText (LanUtil.getValue("104817"));
			hegemonyRankBtn.name = "hegemonyRankBtn";
			hegemonyRankBtn.setSize (100, 50);
			hegemonyRankBtn.setLocation (589, -227,-10);
			hegemonyRankBtn.onClick = onHegemonyRankBtnClick;
			hegemonyRankBtn.effectStyle (UILabel.Effect.None, new Color (0.3764706f, 0.14117648f, 0.0000000f, 1.0000000f));
			hegemonyRankBtn.setDepth (3);
		}
		
		if(hegeDesc == null){
			hegeDesc = UICreate.createYellowLabel (this.gameObject, "",66, -240, 100, 30,20);
			hegeDesc.name = "hegeDesc";
			hegeDesc.pivot = UIWidget.Pivot.TopLeft;
			hegeDesc.multiLine = true;
			// Text wraps at 450 wide and is clamped to 7 lines; anything beyond that is cut off.
			hegeDesc.lineWidth = 450;
			hegeDesc.maxLineCount = 7;
			hegeDesc.overflowMethod = UILabel.Overflow.ClampContent;
			hegeDesc.SetDimensions(510, 156);
			hegeDesc.depth = NGUITools.CalculateNextDepth (gameObject);
			hegeDesc.transform.localPosition = new Vector3(16,-69,0);
			hegeDesc.spacingY = 5;
			
		}
		// The description comes from the factionHegeDesc key of the "faction" mini JSON config.
		hegeDesc.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("faction"),"factionHegeDesc");
	}
	
	private void onHegemonyRankBtnClick(GameObject go){
		FactionHegemontRankWindow.getInstance().show();
	}
	
	public override void init ()
	{
		initUI();
		AppFacade.getInstance().SendNotification("sGetFactionFightingState");
		AppFacade.getInstance().SendNotification("rHideFactionMenu");
	}
	
	public override void dispose()
	{
	}
	
	public bool isCreated(){
		return true;
	}
	public override string getTitle ()
	{
		return LanUtil.getValue("100627");
	}
	
	public override string getEnglishTitle ()
	{
		return "FactionWar";
	}
	
	/// <summary>
	/// The backgrounds are released and the array is set to null, so a second clean skips them.
	/// </summary>
	public override void clean(){
		
		if (bg != null) {
			for (int i = 0; i < 1; i++) {
				bg[i].Clean();
				bg[i] = null;
			}
			bg = null;
		}
		UIPool.retrunUILabel(hegeDesc);
		UIPool.retrunButton(hegemonyRankBtn);
	}
	
	/// <summary>
	/// Groups the baseboard sprite, the title bar and the title label at fixed positions. Depths
	/// stack baseboard, then bar, then label, so the title draws on top.
	/// </summary>
	class FactionBg
	{
		private UISprite bg;
		private UISprite titleBg;
		private UILabel title;
		private UISprite[] trinketry;

		public FactionBg(GameObject parent, string titleName, int x, int y, int labelY = 90, int kuangHeight = 160)
		{
			bg = UICreate.createUISprite(parent, "defaultBaseboard6", 334f, -157f, null, null);
			bg.SetDimensions(659, 210);
			bg.depth = NGUITools.CalculateNextDepth(parent);
			titleBg = UICreate.createUISprite(parent, "titleBg1", 335f, -27f, null, null);	
			titleBg.SetDimensions(672, 30);
			// The bar sits one above the next free depth, and the title is one above the bar.
			titleBg.depth = NGUITools.CalculateNextDepth(parent) + 1;
			title = UICreate.createLabel(parent, LanUtil.getValue("104817"), 140, -70, 100, 30, 20);
			title.transform.localPosition = new Vector3(269, -29);
			title.fontSize = 24;
			title.effectStyle = UILabel.Effect.Outline;
			title.applyGradient = true;
			title.gradientBottom = new Color32(186,125,48,255);
			title.depth = titleBg.depth + 1;
		}
		
		public void Clean()
		{
			UIPool.retrunUISprite(bg);
			UIPool.retrunUISprite(titleBg);
			UIPool.retrunUILabel(title);
		}
	}
}
