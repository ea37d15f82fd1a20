/*
 * Builds the faction battle bracket screen. OnStart sizes the window, starts loading the
 * background image and registers a FactionVSMediator; the rest of the UI is built in initUI only
 * after that image has loaded. initUI lays out a header, a promotion banner, a countdown label,
 * five invisible click areas along the bottom, 27 name cells (18 in two side columns, 9 in a
 * centre grid) and mirrored connector lines. Each Cell draws its own background and name label,
 * and side cells also draw a connector whose flip and position depend on the cell's index. destroy
 * releases the factionVS atlas and removes the mediator.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using System.Collections.Generic;

public class FactionVSWindow : Window
{
	private UIAtlasSimpleBg promotBg;
	private UIAtlasSimpleBg head;

	private UILabel lblLeftTimes;

	private List<Cell> cellList = new List<Cell>();

	/// <summary>
	/// Created and registered in OnStart; destroy removes it from the facade by name.
	/// </summary>
	private FactionVSMediator mediator;

	protected override void OnStart()
	{
		setSize (1140, 640);
		eu.gameObject.SetActive (false);
        
		SimpleBg bg = UICreate.createSimpleBg (this.gameObject, UrlManager.GetImagesPath ("faction/factionVS.png"), 570, -320);
		bg.depth = -1;
        // initUI runs from the load callback, so lblLeftTimes, promotBg and the cellList entries
        // do not exist until the background has loaded, while the mediator below is registered at
        // once.
        bg.loadOverFun = initUI;

		mediator = new FactionVSMediator (this);
		AppFacade.getInstance ().RegisterMediator(mediator);
	}

	private void initUI(string str)
	{
		//最上面
		head = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("factionVS", "head", "uiatlas"), 570, -262);
		head.depth = 2;

		//右侧
		promotBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "promot1", "uiatlas"), 582, -49);
		lblLeftTimes = UICreate.createNormalLabel (content, "", 0, 0, 300, 30, 24);
		lblLeftTimes.pivot = UIWidget.Pivot.Center;
		lblLeftTimes.transform.localPosition = new Vector3 (570, -95);
		lblLeftTimes.text = "[1f261f]下轮比赛倒计时:[ff0000]4:50[-][-]";
		
		//最下面
		BoxCollider lblBtnDesc = UICreate.createNormalLabel(content, "", 0, 0, 100, 30, 20).gameObject.AddComponent<BoxCollider>();
		// Each bottom button is an empty label with a 100x100 BoxCollider. onClick tells the
		// buttons apart only by the collider's center x, so moving a collider also means changing
		// onClick.
		lblBtnDesc.center = new Vector3(85, -533, 0f);
		lblBtnDesc.size = new Vector3(100, 100, 1);
		UIEventListener.Get (lblBtnDesc.gameObject).onClick = onClick;

		BoxCollider lblBtnEnter = UICreate.createNormalLabel(content, "", 0, 0, 100, 30, 20).gameObject.AddComponent<BoxCollider>();
		lblBtnEnter.center = new Vector3(206, -533, 0f);
		lblBtnEnter.size = new Vector3(100, 100, 1);
		UIEventListener.Get (lblBtnEnter.gameObject).onClick = onClick;

		BoxCollider lblBtnRecord = UICreate.createNormalLabel(content, "", 0, 0, 100, 30, 20).gameObject.AddComponent<BoxCollider>();
		lblBtnRecord.center = new Vector3(880, -533, 0f);
		lblBtnRecord.size = new Vector3(100, 100, 1);
		UIEventListener.Get (lblBtnRecord.gameObject).onClick = onClick;

		BoxCollider lblBtnBid = UICreate.createNormalLabel(content, "", 0, 0, 100, 30, 20).gameObject.AddComponent<BoxCollider>();
		lblBtnBid.center = new Vector3(980, -533, 0f);
		lblBtnBid.size = new Vector3(100, 100, 1);
		UIEventListener.Get (lblBtnBid.gameObject).onClick = onClick;

		BoxCollider lblBtnRank = UICreate.createNormalLabel(content, "", 0, 0, 100, 30, 20).gameObject.AddComponent<BoxCollider>();
		lblBtnRank.center = new Vector3(1080, -533, 0f);
		lblBtnRank.size = new Vector3(100, 100, 1);
		UIEventListener.Get (lblBtnRank.gameObject).onClick = onClick;

		//创建cell
		//左侧
		for(int i=0; i<18; i++) 
		{
			// Cells 0-8 form the left column at x 113 and cells 9-17 the right column at x 1026
			// (113 + 913), spaced 45 apart. For example, cell 13 lands at x 1026, y -38 - 4*45 =
			// -218.
			Cell cell = UICreate.create<Cell>(this.content, 113 + (i/9)*913, -38 - (i%9)*45);
			cell.name = "cell" + i;
			// index is set right after creation because Cell.Start reads it to choose its layout,
			// and Unity runs Start only later.
			cell.index = i;
			cellList.Add(cell);
		}

		//中间
		for(int i=18; i<27; i++) 
		{
			// The centre cells form three columns of three at x 390, 567 and 744. i%3 equals
			// (i-18)%3 because 18 is a multiple of 3, so cell 22 sits at x 567, y -445 - 53 =
			// -498.
			Cell cell = UICreate.create<Cell>(this.content, 390 + ((i-18)/3)*177, -445 - (i%3)*53);
			cell.name = "cell" + i;
			cell.index = i;
			cellList.Add(cell);
		}

		//创建连线
		for(int i=0; i<4; i++)
		{
			// The four bracket lines mirror each other. i 0 and 1 sit at x 301, i 2 and 3 at x
			// 838; even i sit at y -200 and odd i at y -337. The scale flips x for the right side
			// and flips y for the upper pair.
			UIAtlasSimpleBg imgLine = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("factionVS", "line_black", "uiatlas"), i<2?301:838, i%2==0?-200:-337, 94, 138);
			imgLine.SetLocScale(i<2?1:-1, i%2==0?-1:1, 1);
		}

		// The two centre lines sit on either side of the middle, at 457 and 682, with opposite x
		// scale, and both are flipped vertically.
		UIAtlasSimpleBg imgLine1 = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("factionVS", "line_black", "uiatlas"), 457, -290, 220, 48);
		imgLine1.SetLocScale(1, -1, 1);
		UIAtlasSimpleBg imgLine2 = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("factionVS", "line_black", "uiatlas"), 682, -290, 220, 48);
		imgLine2.SetLocScale(-1, -1, 1);
	}

	private void onClick(GameObject g)
	{
		// Exact float comparison matches because initUI assigns each center a whole-number x. Each
		// branch only writes a debug log.
		float x = g.collider.GetComponent<BoxCollider> ().center.x;

		if(x == 85) Debug.Log ("desc");
		if(x == 206) Debug.Log ("enter");
		if(x == 880) Debug.Log ("record");
		if(x == 980) Debug.Log ("bid");
		if(x == 1080) Debug.Log ("rank");
	}

	public override void destroy ()
	{
		// The name string "FactionVSMediator" must match the name the mediator was registered
		// under, or RemoveMediator finds nothing.
		LoadManager.getInstance ().RemoveResourceNow(UrlManager.ModelPath("factionVS", "uiatlas"));

		base.destroy ();

		AppFacade.getInstance ().RemoveMediator ("FactionVSMediator");
	}

	/// <summary>
	/// One bracket slot. Its index decides whether it is a centre cell (18 and up) with a centred
	/// label, or a side cell with a connector line.
	/// </summary>
	private class Cell:MonoBehaviour
	{
		private UILabel lblName;
		private UIAtlasSimpleBg state;
		private UIAtlasSimpleBg line;
		private Vector3 p;
		public int index;

		private void Start()
		{
			UIAtlasSimpleBg back = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("factionVS", "name_bg", "uiatlas"), 0, 0);
			back.SetDimensions(171, 38);

			lblName = UICreate.createNormalLabel (this.gameObject, "", -75, 8, 160, 30, 22);
			lblName.name = "teamName";
			lblName.depth = 2;

			if(index >= 18) //中间格子
			{
				lblName.pivot = UIWidget.Pivot.Center;
				lblName.transform.localPosition = new Vector3(-155, 8, 0);
			}
			else
			{
				// Default connector for side cells: x 113, y 21, size 57x48. Cells 2, 5 and 8 keep
				// it unchanged, and cells 11, 14 and 17 only get mirrored.
				line = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("factionVS", "line_black", "uiatlas"), 113, 21, 57, 48);
				// Right-column cells 10-17 move their connector to the left by flipping x. Cell 9
				// is not caught here; it is flipped by the index % 3 == 0 branch below.
				if(index > 9)
				{
					line.SetLocScale(-1, 1, 1);
					line.setLocation(-113, 21, 0);
				}
				
				// Cells 0, 3, 6, 9, 12 and 15 point their connector downward (y scale -1) at y
				// -21, on the right when index < 9 and on the left otherwise.
				if(index % 3 ==0)
				{
					line.SetLocScale(index<9?1:-1, -1, 1);
					line.setLocation(index<9?113:-113, -21, 0);
				}
				
				// Cells 1, 4, 7, 10, 13 and 16 get a 150-wide connector at x ±160, keeping the
				// side already chosen. Only 7 and 16 keep y scale 1 at y 21; the others flip to y
				// -22. Example: cell 10 was already moved to x -113, so it ends at (-160, -22).
				if(index % 3 == 1)
				{
					Vector3 local = line.transform.localScale;
					line.SetLocScale(local.x, index==7 || index==16?1:-1, 1);
					local = line.transform.localPosition;
					line.setLocation(local.x>0?160:-160, line.transform.localScale.y<1?-22:21, 0);
					line.setSize(150, 48);
				}
			}
		}
	}
}
