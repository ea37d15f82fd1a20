/*
 * Shows the matched pairing before a faction battle, built entirely from FactionVSData.pairData:
 * two team titles, up to three member cells per side with the first marked as leader, and a label
 * counting down to battle. The countdown runs once a second and closes the window once the tick
 * passes zero. destroy then clears pairData, so the data lasts for a single showing.
 */
using UnityEngine;
using ProtoBuf;
using Proto;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class FactionVsCombatWindow : Window
{
	private UILabel lblLeftTimes;

	protected override void OnStart()
	{
		this.initUI();
	}

	private void initUI()
	{
		z = -500;
		setSize (890, 514);
		eu.depth = -1;

		setBGStyle ("cellbg1");

		UICreate.createUISprite (content, "defaultBaseboard2", 445, -233).SetDimensions (858, 435);
		UICreate.createUISprite (content, "defaultBaseboard1", 193, -260).SetDimensions (335, 357);
		UICreate.createUISprite (content, "defaultBaseboard1", 697, -260).SetDimensions (335, 357);
		
		UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath("factionVS", "title_bg", "uiatlas"), 428, 14);
		UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath("factionVS", "battleInfo", "uiatlas"), 443, 16).depth = 2;
		UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath("factionVS", "opponent", "uiatlas"), 444, -261).depth = 1;
		UICreate.createUIAtlasSimpleBg (content.gameObject, UrlManager.ModuleAtlasPath("factionVS", "line", "uiatlas"), 196, -174, 316, 2).depth = 3;
		UICreate.createUIAtlasSimpleBg (content.gameObject, UrlManager.ModuleAtlasPath("factionVS", "line", "uiatlas"), 696, -174, 316, 2).depth = 3;

		UICreate.createNormalLabel (content, "已方战队", 128, -54, 150, 30, 24).color = Color.green;
		UICreate.createNormalLabel (content, "对方战队", 645, -54, 150, 30, 24).color = Color.red;

		lblLeftTimes = UICreate.createNormalLabel (content, "", 33, -21, 500, 30, 24);

		GameObject panel1 = UICreate.createGameObject (content, 0, -58);
		// Member widgets sit in their own UIPanel, drawn three levels above the parent depth.
		panel1.AddComponent<UIPanel>().depth = this.getParentDepth() + 3;

		FactionTeamTitle teamTitle1 = UICreate.create<FactionTeamTitle> (panel1, 86, -71);
		FactionTeamTitle teamTitle2 = UICreate.create<FactionTeamTitle> (panel1, 590, -71);

		// pairData must already be set when OnStart runs, as FactionVSProxy.onPairSuccess does
		// before raising menuOpen.
		teamTitle1.setData (FactionVSData.pairData.self_team);
		teamTitle2.setData (FactionVSData.pairData.attack_team);

		FactionMemberCell cell1 = UICreate.create<FactionMemberCell> (panel1, 86, -162);
		cell1.isLeader = true;
		// The own-team list is indexed without a count check, so it must hold at least one member;
		// every slot of the opponent list below is guarded.
		cell1.setData (FactionVSData.pairData.self_teamer_list [0]);

		if (FactionVSData.pairData.self_teamer_list.Count > 1)
		{
			FactionMemberCell cell2 = UICreate.create<FactionMemberCell> (panel1, 86, -246);
			cell2.setData (FactionVSData.pairData.self_teamer_list [1]);
		}

		if (FactionVSData.pairData.self_teamer_list.Count > 2)
		{
			FactionMemberCell cell3 = UICreate.create<FactionMemberCell> (panel1, 86, -330);
			cell3.setData (FactionVSData.pairData.self_teamer_list [2]);
		}
		
		if (FactionVSData.pairData.attack_teamer_list.Count > 0)
		{
			FactionMemberCell cell4 = UICreate.create<FactionMemberCell> (panel1, 590, -162);
			cell4.isLeader = true;
			cell4.setData (FactionVSData.pairData.attack_teamer_list [0]);
		}
			
		
		if (FactionVSData.pairData.attack_teamer_list.Count > 1)
		{
			FactionMemberCell cell5 = UICreate.create<FactionMemberCell> (panel1, 590, -246);
			cell5.setData (FactionVSData.pairData.attack_teamer_list [1]);
		}
		
		if (FactionVSData.pairData.attack_teamer_list.Count > 2)
		{
			FactionMemberCell cell6 = UICreate.create<FactionMemberCell> (panel1, 590, -330);
			cell6.setData (FactionVSData.pairData.attack_teamer_list [2]);
		}

		// InvokeRepeating starts after a one-second delay, so the direct call fills the label at
		// once. Example: left_tick 3 shows 3, 2, 1 and 0 at t = 0, 1, 2 and 3 s, and the call that
		// shows 0 drops the tick to -1 and destroys the window.
		this.InvokeRepeating ("countDown", 1, 1);
		this.countDown ();
	}

	private void countDown()
	{
		this.lblLeftTimes.text = string.Format ("[1b241b]对战战队匹配成功，进入战斗倒计时：[ff0000]{0}s[-][-]", FactionVSData.pairData.left_tick);
		// The shared pairData is decremented directly, so the remaining time is kept in
		// FactionVSData, not in the window.
		FactionVSData.pairData.left_tick --;
		
		if (FactionVSData.pairData.left_tick < 0) destroy ();
	}

	public override void destroy ()
	{
		LoadManager.getInstance ().RemoveResourceNow(UrlManager.ModelPath("factionVS", "uiatlas"));
		base.destroy ();

		// Cleared after base teardown, so the next pairing push must store fresh data before this
		// window is opened again.
		FactionVSData.pairData = null;
	}
}
