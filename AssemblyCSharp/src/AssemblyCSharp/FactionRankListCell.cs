/*
 * Renders one row of a worth ranking list as a DragListCell. createChildren lays out a faint
 * divider and four centre-pivoted labels holding placeholder text. setData later replaces that
 * text with the ranker record's rank, team name, team force and worth.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FactionRankListCell : DragListCell {

		private UILabel lblNo;
		private UILabel lblName;
		private UILabel lblBattle;
		private UILabel lblScore;

		protected override void createChildren ()
		{
			base.createChildren ();
			UISprite sp=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("factionVS","line","uiatlas"),0,-23);
			sp.alpha=0.5f;
			sp.SetDimensions(540,2);
			lblNo=UICreate.createNormalLabel(gameObject,"1",0,0,150,30,20);
			// With a centre pivot, each localPosition x below is the middle of its column, so the
			// four columns sit at -204, -68, 74 and 209.
			lblNo.pivot=UIWidget.Pivot.Center;
			lblNo.transform.localPosition=new Vector3(-204,-8,0);

			lblName=UICreate.createNormalLabel(gameObject,"战队名",0,0,425,30,20);
			lblName.pivot=UIWidget.Pivot.Center;
			lblName.transform.localPosition=new Vector3(-68,-8,0);

			lblBattle=UICreate.createNormalLabel(gameObject,"7876766",0,0,425,30,20);
			lblBattle.pivot=UIWidget.Pivot.Center;
			lblBattle.transform.localPosition=new Vector3(74,-8,0);

			lblScore=UICreate.createNormalLabel(gameObject,"66666666",0,0,425,30,20);
			lblScore.pivot=UIWidget.Pivot.Center;
			lblScore.transform.localPosition=new Vector3(209,-8,0);
		}

		protected override void setData (System.Object obj)
		{
			Proto.ProtoWorthRanker ranker = obj as Proto.ProtoWorthRanker;
			lblNo.text = ranker.rank.ToString();
			lblName.text = ranker.team_name;
			lblBattle.text = ranker.team_force.ToString();
			lblScore.text = ranker.worth.ToString();
		}
	}
}
