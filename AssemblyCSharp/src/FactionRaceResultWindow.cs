/*
 * Shows a race result window with a fixed layout: background boards, a title, a PK emblem, three
 * team cells in their own panel, a green tip and an OK button that closes the window. Each cell
 * builds its own collider, background, win flag and labeled fields in Start. On destroy the
 * factionVS atlas resource is released before the base teardown runs.
 */
using AssemblyCSharp;
using UnityEngine;

public class FactionRaceResultWindow: Window
{
	private Cell cell1;
	private Cell cell2;
	private Cell cell3;

	private Button btnOK;
	private UILabel lblTips;
	protected override void OnStart ()
	{
		initUI();
	}

	private void initUI(){
		setSize(644,431);
		this.depth=-1;
		setBGStyle("cellbg1");
		UICreate.createUISprite(content,"defaultBaseboard2",321,-160,null).SetDimensions(619,292);
		UICreate.createUISprite(content,"defaultBaseboard6",321,-147,null).SetDimensions(598,249);
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","title_bg","uiatlas"),322,14).SetDimensions(416,33);
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","result_2","uiatlas"),321,17).depth=2;
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","PK","uiatlas"),321,-95).depth=1;
		GameObject container=UICreate.createGameObject(content);
		// Cells sit in a separate panel three depth steps above the parent so they draw over the
		// boards.
		container.AddComponent<UIPanel>().depth=getParentDepth()+3;
		cell1 =UICreate.create<Cell>(container,147,-84);
		cell2 =UICreate.create<Cell>(container,497,-84);
		cell3 =UICreate.create<Cell>(container,324,-215);
		lblTips=UICreate.createNormalLabel(content,"",0,0,500,30,24);
		// A centre pivot centres the tip on x 333 instead of starting it there.
		lblTips.pivot=UIWidget.Pivot.Center;
		lblTips.transform.localPosition=new Vector3(333,-290,0);
		lblTips.text="恭喜您，您的战队成功进入晋级赛 16 强";
		lblTips.color=Color.green;
		btnOK=UICreate.createButton(content,"确 定",326,-342,110,55);
		btnOK.setDepth(1);
		btnOK.onClick=this.onClose;
	}

	public override void destroy ()
	{
		// Releases the factionVS atlas resource right away, before the base class tears the window
		// down.
		LoadManager.getInstance().RemoveResourceNow(UrlManager.ModelPath("factionVS","uiatlas"));
		base.destroy ();
	}

	/// <summary>
	/// 项
	/// </summary>
	class Cell:MonoBehaviour{
		private UILabel lblName;
		private UILabel lblBattle;
		private UILabel lblNum;
		private UILabel lblLeftBlood;

		private UIAtlasSimpleBg flag;

		void Start(){
			gameObject.AddComponent<BoxCollider>().size=new Vector3(220,78,1);
			UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("factionVS","name_bg","uiatlas")).SetDimensions(221,98);
			flag=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("factionVS","win","uiatlas"),75,-15);
			flag.depth=2;
			lblName=UICreate.createNormalLabel(gameObject,"仙盟名称:",-102,41,200,30,20);
			lblBattle=UICreate.createNormalLabel(gameObject,"总战力:",-82,17,200,30,20);
			lblNum=UICreate.createNormalLabel(gameObject,"资源数量:",-102,-5,200,30,20);
			lblLeftBlood=UICreate.createNormalLabel(gameObject,"神兽剩余血量:",-102,-27,200,30,20);
		}
	}
}
