/*
 * Builds a fixed info box on a factionVS atlas background with three stacked labels. The labels
 * start with hard-coded texts, two of them red through color markup, and nothing in this class
 * changes them afterwards.
 */
using UnityEngine;
using Proto;
using ProtoBuf;
public class FactionVsInfoPanel : MonoBehaviour {
	public static FactionVsInfoPanel instance;

	private UILabel lblName1;
	private UILabel lblName2;
	private UILabel lblName3;

	public FactionVsInfoPanel(){
		instance = this;
	}
	// Use this for initialization
	void Start () {
		
		UICreate.createUIAtlasSimpleBg(this.gameObject,UrlManager.ModuleAtlasPath("factionVS","bg3","uiatlas"),0,0).setSize(360,132);
		lblName1 = UICreate.createNormalLabel(gameObject, "S2_今晚打老虎:50000",	-145, 6, 200, 30, 20);
		lblName2 = UICreate.createNormalLabel(gameObject, "[ff0000]S2_今晚打老虎:50000[-]",	-145, -19, 200, 30, 20);
		lblName3 = UICreate.createNormalLabel(gameObject, "[ff0000]S2_今晚打老虎:50000[-]",	-145, -45, 200, 30, 20);
	}

	private void OnDestroy () {

	}
}
