/*
 * Renders one round-list row from a string-keyed dictionary. Rows with a promot_turns key show a
 * stage name and a state text. Other rows show a numbered game with left and right results, green
 * for a win and red for a loss, or the state text while result is 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace AssemblyCSharp
{
	public class FactionRoundListCell : DragListCell {

		private UILabel lblRound;
		private UILabel lblResult1;
		private UILabel lblResult2;

		private UILabel lblState;

		protected override void createChildren ()
		{
			base.createChildren ();
			UISprite sp=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("factionVS","line","uiatlas"),0,-23);
			sp.alpha=0.5f;
			sp.SetDimensions(615,2);
			lblRound=UICreate.createNormalLabel(gameObject,"",-284,8,100,30,20);

			lblResult1=UICreate.createNormalLabel(gameObject,"",-167,8,100,30,20);
			lblState=UICreate.createNormalLabel(gameObject,"比赛中...",-36,8,100,30,20);
			lblState.gameObject.SetActive(false);
			lblResult2=UICreate.createNormalLabel(gameObject,"",185,8,100,30,20);
		}

		private void onInfo(GameObject g){

		}

		protected override void setData (System.Object obj)
		{
			Dictionary<string,object> data=obj as Dictionary<string,object>;
			if(data.ContainsKey("promot_turns")){
				lblState.gameObject.SetActive(true);
				lblResult1.text=lblResult2.text="";
				// A value of 2 gets the final's name; any other value reads as a bracket size, so
				// 8 shows 8强.
				if(Convert.ToInt32(data["promot_turns"])==2)lblRound.text="冠军赛";
				else lblRound.text=string.Format("{0}强",data["promot_turns"]);
				// fight_result 0 to 3 each pick a state text; any other value leaves the label's
				// previous text.
				int state=Convert.ToInt32(data["fight_result"]);
				if(state==0)lblState.text="未开始";
				if(state==1)lblState.text="进行中";
				if(state==2)lblState.text="比赛结束";
				if(state==3)lblState.text="等待比赛结果";
			}else{
				lblRound.text=string.Format("第{0}局",data["turns"]);
				lblResult1.gameObject.SetActive(true);
				lblResult2.gameObject.SetActive(true);
				lblState.gameObject.SetActive(false);

				lblResult1.text=Convert.ToBoolean(data["leftResult"])?"胜":"负";
				lblResult2.text=Convert.ToBoolean(data["leftResult"])?"负":"胜";

				lblResult1.color=lblResult1.text=="胜"?Color.green:Color.red;
				lblResult2.color=lblResult2.text=="胜"?Color.green:Color.red;

				// A result of 0 overrides the labels just set, hiding both and showing the
				// in-progress state instead.
				if(Convert.ToInt64(data["result"])==0){
					lblResult1.gameObject.SetActive(false);
					lblResult2.gameObject.SetActive(false);
					lblState.gameObject.SetActive(true);

					lblState.text="进行中";
				}
			}
		}
	}
}
