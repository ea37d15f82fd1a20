/*
 * Renders one row of a team's record list. createChildren builds a faint divider and three labels.
 * setData fills them from a military exploit record: a round name derived from its promotion turn,
 * the enemy name and a result text.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FactionRecordListCell : DragListCell {

		private UILabel lblRound;
		private UILabel lblName;
		private UILabel lblScore;
		private UILabel lblResult;

		protected override void createChildren ()
		{
			base.createChildren ();
			UISprite sp=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("factionVS","line","uiatlas"),29,-23);
			sp.alpha=0.5f;
			sp.SetDimensions(615,2);
			lblRound=UICreate.createNormalLabel(gameObject,"",0,0,150,30,20);
			lblRound.pivot=UIWidget.Pivot.Center;
			lblRound.transform.localPosition=new Vector3(-205,12,0);

			lblName=UICreate.createNormalLabel(gameObject,"",0,0,150,30,20);
			lblName.pivot=UIWidget.Pivot.Center;
			lblName.transform.localPosition=new Vector3(-65,-3,0);

			lblResult=UICreate.createNormalLabel(gameObject,"",193,12,100,30,20);
		}

		/// <summary>
		/// Shows one record entry: its round, the opponent and the result.
		/// </summary>
		protected override void setData (System.Object obj)
		{
			Proto.ProtoMilitaryExploit entry = obj as Proto.ProtoMilitaryExploit;
			lblRound.text=FactionVSData.roundName(entry.promot_turns);
			lblName.text=entry.enemy_name;
			// Result 0 shows the in-progress text, 1 shows a win, and any other value shows a
			// loss.
			lblResult.text=entry.result==0?"进行中...":entry.result==1?"胜":"负";

		}
	}
}
