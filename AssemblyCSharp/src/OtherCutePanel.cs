/*
 * Shows another player's pet and mount together in one tabbed panel. Start builds the whole NGUI
 * layout once through createChildren. init then asks for the other player's data by sending the
 * "sOtherPetMountInfo" notification, and if init comes before the layout exists, the request waits
 * until createChildren finishes. setDataInfo fills the labels, soul stars and skill list from a
 * Proto50100031 message and starts async loads of the pet and mount models, whose callbacks place
 * the instances under this panel. destroy drops widgets and models and releases the loaded
 * resources, including effect resources for each id in the static skillList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Proto;
using AssemblyCSharp;

public class OtherCutePanel : MonoBehaviour, ITabbed
{
    /// <summary>
    /// NGUI colour prefixes indexed by aptitude tier 0 to 5. setDataInfo picks the highest tier
    /// whose configured threshold the pet's ability reaches and puts that prefix before the pet
    /// name.
    /// </summary>
    string[] nameColor = { "[ffffff]", "[07ff01]", "[00deff]", "[cc00ff]", "[ffb400]", "[ff0000]" };

    //三个魂的精灵组
    List<UISprite> skyStarList;
    /// <summary>
    /// skyStarList, landStarList and lifeStarList each get exactly eight sprites in createChildren,
    /// and setDataInfo indexes them 0 to 7 without bounds checks, so the three lists must stay the
    /// same length.
    /// </summary>
    List<UISprite> landStarList;
    List<UISprite> lifeStarList;

    /// <summary>
    /// Placeholder labels that sit on the same rows as the star sprites. They are hidden at
    /// creation, and setDataInfo shows one only when its soul value is zero or less, in place of
    /// that row's stars.
    /// </summary>
    UILabel skySoulText;
    UILabel landSoulText;
    UILabel lifeSoulText;

    /// <summary>
    /// Vertical list of PetSkillCell2 cells that setDataInfo fills with one Hashtable per skill.
    /// </summary>
    DragList petsskilldraglist;
    List<PetSkillCell2> petskillList;

    UILabel aptitudeLab;
    UILabel growUpLab;
    UILabel lvlLab;
    UILabel petNameLab;
    UILabel capabilitylab;
    UILabel gongjiLab;
    UILabel mingzhongLab;
    UILabel baojiLab;
    /// <summary>
    /// GrowAdd labels show the grow-up config bonus for the pet's growth value, and SoulAdd labels
    /// show the soul values sent in the message. Both sit in the table columns to the right of the
    /// base values.
    /// </summary>
    UILabel gongjiGrowAdd;
    UILabel mingzhongGrowAdd;
    UILabel baojiGrowAdd;
    UILabel gongjiSoulAdd;
    UILabel mingzhongSoulAdd;
    UILabel baojiSoulAdd;

    /// <summary>
    /// Config tables loaded near the end of createChildren. setDataInfo reads them without null
    /// checks, so it must not run before the layout is built.
    /// </summary>
    Dictionary<string, object> growUpData;
    Dictionary<string, object> petSoulData;
    Dictionary<string, object> petData;
    UILabel currentSkillLabel;

    /// <summary>
    /// effectGo receives the effect from three of the four branches in loadEffectComplete, and
    /// effectGo2 receives only the one attached at mount_point001.
    /// </summary>
    GameObject effectGo = null;
    GameObject effectGo2 = null;
        
    UILabel m_nameLab;
    UILabel m_lvlLab;
    UILabel m_speedLab;
    UILabel m_attackLab;
    UILabel m_liftValueLab;
    UILabel m_defenseLab;
    UILabel m_critLab;
    UILabel m_tenacityLab;
    UILabel m_hitLab;
    UILabel m_dodgeLab;
    /// <summary>
    /// Mount config, looked up by mount grade and by mount shape id as strings.
    /// </summary>
    Dictionary<string, object> m_mountData;

    /// <summary>
    /// Current model instances. The load callbacks replace them, setDataInfo resets their Animator
    /// when the same model is shown again, and destroy removes them.
    /// </summary>
    public GameObject petModel = null;
    public GameObject mountModel = null;

    GameObject content;
    GameObject imgConteng;
    /// <summary>
    /// Creation handshake. iscreatedOver becomes true only at the end of createChildren, and
    /// isWaiting records an init call that came earlier so the request can be sent then.
    /// </summary>
    bool iscreatedOver = false;
    bool isWaiting = false;

    /// <summary>
    /// Names of the last requested pet and mount assets. setDataInfo compares against them to
    /// choose between reloading and just resetting the animation, the load callbacks use them as
    /// the asset name inside the bundle, and destroy uses them to release the bundles. Both start
    /// as empty strings.
    /// </summary>
    string petModelName;
    string mountModelName;

    UISprite Bg;
    UISprite leftTitleBg;
    UISprite petBg;
    UISprite mountBg;
    UISprite mountModelBg;
    UISprite skillBg;
    UISprite currentProperty;
    UIAtlasSimpleBg soul;
    UISprite petNameBg;
    UIAtlasSimpleBg cellBg;
    UILabel title;
    UISprite petModelBg;
    UISprite mountTitleBg;
    /// <summary>
    /// Static list, so every instance shares it. destroy releases one effects/petMount resource per
    /// id and then clears it, and Start replaces it with a new empty list whenever any instance
    /// starts.
    /// </summary>
    public static List<int> skillList;
    UIAtlasSimpleBg leftFigure;
    UIAtlasSimpleBg rightFigure;

	/// <summary>
	/// Unity calls Start before the first frame. The layout is built here, so an init call made
	/// before this point only sets isWaiting.
	/// </summary>
	void Start () {

        skillList = new List<int>();

		name = "OtherCutePanel";
        createChildren();
        // Fixed offset that places the panel inside its tab host.
        gameObject.transform.localPosition = new Vector3(101, -39, 0);
	}

    /// <summary>
    /// 初始化面板
    /// </summary>
    protected void createChildren()
    {
        petModelName = "";
        mountModelName = "";

        // Dynamic labels, stars and the skill list go under content, which has its own UIPanel
        // with a fresh depth so it draws above the static art. The static art goes under
        // imgConteng, placed at z 0.1 just behind it.
        content = UICreate.createGameObject(gameObject, 0, 0, 0);
        content.name = "content";
        content.AddComponent<UIPanel>();
        content.transform.localPosition = new Vector3(0, -30.3f);
        content.GetComponent<UIPanel>().depth = PopupUtil.getNewDepth();

        imgConteng = UICreate.createGameObject(gameObject, 0, 0, 0);
        imgConteng.name = "imgConteng";
        imgConteng.transform.localPosition = new Vector3(0, 0, 0.1f);

        //标题
        UISprite spr = NGUITools.AddWidget<UISprite>(imgConteng);
        spr.type = UISprite.Type.Sliced;
        spr.name = "titleSprite";
        spr.depth = 0;
        spr.atlas = MyUISettings.atlas;
        spr.spriteName = "window_title";
        spr.transform.localScale = new Vector3(1f, 1f, 1f);
        spr.transform.localPosition = new Vector3(396, -4, 0);
        spr.SetDimensions(974, 50);

        // Panel title. The sliced sprite above it is the frame and this label is centred on it.
        UILabel titleLabel = UICreate.createYellowLabel(content, "label", 0, 0, 100, 30);
        titleLabel.fontSize = 30;
        titleLabel.text = LanUtil.getValue(110330);
        titleLabel.effectStyle = UILabel.Effect.None;
        titleLabel.pivot = UIWidget.Pivot.Center;
        titleLabel.transform.localPosition = new Vector3(394, 24);

        titleLabel = UICreate.createColorLabel(imgConteng.gameObject, LanUtil.getValue(100387), 54, -66, 100, 30);
        titleLabel.name = "title1";
        titleLabel.effectStyle = UILabel.Effect.Outline;
        titleLabel.depth = 10;
        titleLabel.fontSize = 22;

        titleLabel = UICreate.createColorLabel(imgConteng.gameObject, LanUtil.getValue(100388), 682, -66, 100, 30);
        titleLabel.name = "title2";
        titleLabel.depth = 10;
        titleLabel.effectStyle = UILabel.Effect.Outline;
        titleLabel.fontSize = 22;

        // Static backgrounds use depth 0 for the base board, 1 for section frames and 2 for inner
        // boxes. Labels placed on them use 3 or higher so they stay on top.
        Bg = UICreate.createUISprite(imgConteng.gameObject, "defaultBaseboard10", 398, -274, null, null);
        Bg.SetDimensions(932, 476);
        Bg.depth = 0;
        Bg.name = "Bg";

        Bg = UICreate.createUISprite(imgConteng.gameObject, "titleBg1", 265, -406, null, null);
        Bg.SetDimensions(305, 30);
        Bg.depth = 2;
        Bg.name = "Bg2";

        leftTitleBg = UICreate.createUISprite(imgConteng.gameObject, "titleBg1", 84, -64, null, null);
        leftTitleBg.name = "leftTitleBg";
        leftTitleBg.SetDimensions(284, 32);
        leftTitleBg.depth = 1;
        petBg = UICreate.createUISprite(imgConteng.gameObject, "defaultBaseboard3", 84, -240, null, null);
        petBg.SetDimensions(286, 284);
        petBg.depth = 1;
        petBg.name = "petBg";
        petModelBg = UICreate.createUISprite(imgConteng.gameObject, "petBg", 84, -300, null, null);
        petModelBg.SetDimensions(262, 98);
        petModelBg.name = "petModelBg";
        petModelBg.depth = 2;
        mountBg = UICreate.createUISprite(imgConteng.gameObject, "defaultBaseboard3", 712, -240, null, null);
        mountBg.SetDimensions(286, 282);
        mountBg.depth = 1;
        mountBg.name = "mountBg";
        mountModelBg = UICreate.createUISprite(mountBg.gameObject, "petBg", 0, -72, null, null);
        mountModelBg.name = "mountModelBg1";
        mountModelBg.SetDimensions(262, 98);
        mountModelBg.depth = 2;
        mountTitleBg = UICreate.createUISprite(imgConteng.gameObject, "titleBg1", 712, -64, null, null);
        mountTitleBg.name = "mountModelBg2";
        mountTitleBg.SetDimensions(284, 32);
        mountTitleBg.depth = 2;
        mountTitleBg = UICreate.createUISprite(mountBg.gameObject, "titleBg1", 0, 114, null, null);
        mountTitleBg.name = "mountModelBg3";
        mountTitleBg.SetDimensions(205, 32);
        mountTitleBg.depth = 2;
        skillBg = UICreate.createUISprite(imgConteng.gameObject, "defaultBaseboard6", 250, -450, null, null);
        skillBg.SetDimensions(620, 120);
        skillBg.depth = 1;
        skillBg.name = "skillBg";
        // Decorative figures on each side of the skill board, at x = -276 and +276 from its
        // centre.
        leftFigure = UICreate.createUIAtlasSimpleBg(skillBg.gameObject, UrlManager.ModuleAtlasPath("pet", "leftFigure"), -276, 0);
        leftFigure.name = "leftFigure";
        leftFigure.depth = 1;
        rightFigure = UICreate.createUIAtlasSimpleBg(skillBg.gameObject, UrlManager.ModuleAtlasPath("pet", "rightFigure"), 276, 0);
        rightFigure.name = "rightFigure";
        rightFigure.depth = 1;
        UISprite rightBottomBg = UICreate.createUISprite(imgConteng, "defaultBaseboard6", 712, -450, null, null);
        rightBottomBg.name = "rightBottomBg";
        rightBottomBg.SetDimensions(286, 120);
        currentSkillLabel = UICreate.createColorLabel(skillBg.gameObject, LanUtil.getValue(100389), -38, 42, 100, 30);
        currentSkillLabel.name = "currentSkillLabel";
        currentSkillLabel.depth = 3;
        currentSkillLabel.fontSize = 22;
        currentSkillLabel.effectStyle = UILabel.Effect.Outline;

        petNameBg = UICreate.createUISprite(imgConteng, "ComboBox_defaultImage", 398, -101, null, null);
        petNameBg.name = "petNameBg";
        petNameBg.SetDimensions(325, 30);
        petNameBg.depth = 1;
        // Property table box. Its children use local coordinates around its centre (400, -258), so
        // the row and label positions below are relative to it.
        currentProperty = UICreate.createUISprite(imgConteng, "defaultBaseboard13", 400, -258, null, null);
        currentProperty.SetDimensions(325, 248);
        currentProperty.depth = 1;
        currentProperty.name = "currentProperty";
        // Six row strips at y = 60 - i*32, which gives 60, 28, -4, -36, -68 and -100. These match
        // the attack, hit and crit rows and the three soul rows placed below.
        for (int i = 0; i < 6; i++)
        {
            UIAtlasSimpleBg rowBg = UICreate.createUIAtlasSimpleBg(currentProperty.gameObject, UrlManager.ModuleAtlasPath("pet", "textbg"), 0, 60 - i * 32, 308, 29);
            rowBg.setDepth(2);
        }
		// Column headers at x -40, 30 and 100. The right-pivoted value labels further down end at
		// x 0, 40 and 100, so their numbers line up under these headers.
		UILabel _shuxing = UICreate.createLabel(currentProperty.gameObject, LanUtil.getValue(110519), -40, 98, 100, 30);
		_shuxing.effectStyle = UILabel.Effect.None;
		_shuxing.depth = 3;
        UILabel _chengzhang = UICreate.createLabel(currentProperty.gameObject, "成长", 30, 98, 100, 30);
		_chengzhang.effectStyle = UILabel.Effect.None;
        _chengzhang.depth = 3;
        UILabel _jinghun = UICreate.createLabel(currentProperty.gameObject, "精魂", 100, 98, 100, 30);
		_jinghun.effectStyle = UILabel.Effect.None;
        _jinghun.depth = 3;

        UILabel gongjiLabel = UICreate.createLabel(currentProperty.gameObject, "攻击", -120, 60, 100, 30);
        gongjiLabel.effectStyle = UILabel.Effect.None;
        gongjiLabel.depth = 3;
        UILabel mingzhongLabel = UICreate.createLabel(currentProperty.gameObject, "命中", -120, 28, 100, 30);
        mingzhongLabel.effectStyle = UILabel.Effect.None;
        mingzhongLabel.depth = 3;
        UILabel baojiLabel = UICreate.createLabel(currentProperty.gameObject, "暴击", -120, -4, 100, 30);
        baojiLabel.effectStyle = UILabel.Effect.None;
        baojiLabel.depth = 3;

        UILabel tianhunLabel = UICreate.createLabel(currentProperty.gameObject, "天魂", -120, -36, 100, 30);
        tianhunLabel.effectStyle = UILabel.Effect.None;
        tianhunLabel.depth = 3;
        UILabel dihunLabel = UICreate.createLabel(currentProperty.gameObject, "地魂", -120, -68, 100, 30);
        dihunLabel.effectStyle = UILabel.Effect.None;
        dihunLabel.depth = 3;
        UILabel minghunLabel = UICreate.createLabel(currentProperty.gameObject, "命魂", -120, -100, 100, 30);
        minghunLabel.effectStyle = UILabel.Effect.None;
        minghunLabel.depth = 3;


        UIAtlasSimpleBg shuxingBg = UICreate.createUIAtlasSimpleBg(currentProperty.gameObject, UrlManager.ModuleAtlasPath("pet", "shuxing"), -100, 100, 90, 26);
        shuxingBg.setDepth(3);

        UISprite cutoffRule = UICreate.createUISprite(currentProperty.gameObject, "cutoffRule", 0, 80, null, null);
        cutoffRule.SetDimensions(320, 2);
        cutoffRule.depth = 3;

        // Yellow header labels (aptitude, growth, level, power) go under content1, which is
        // shifted down 14 units inside content.
        GameObject content1 = UICreate.createGameObject(content, 0, -14, 0);
        aptitudeLab = UICreate.createYellowLabel(content1, "", 0, 0, 100, 30);
        aptitudeLab.transform.localPosition = new Vector3(-36, -81, 0);
        aptitudeLab.depth = 2;
        aptitudeLab.name = "aptitudeLab";
        aptitudeLab.effectStyle = UILabel.Effect.None;
        growUpLab = UICreate.createYellowLabel(content1, "", 0, 0, 100, 30);
        growUpLab.name = "growUpLab";
        growUpLab.depth = 2;
        growUpLab.effectStyle = UILabel.Effect.None;
        growUpLab.transform.localPosition = new Vector3(-36, -106, 0);
        lvlLab = UICreate.createYellowLabel(content1, "", 0, 0, 100, 30);
        lvlLab.name = "lblLab";
        lvlLab.fontSize = 30;
        lvlLab.effectStyle = UILabel.Effect.None;
        lvlLab.pivot = UIWidget.Pivot.Right;
        lvlLab.transform.localPosition = new Vector3(195, -91);
        lvlLab.depth = 2;
        capabilitylab = UICreate.createYellowLabel(content1, "0", 0, 0, 100, 30);
        capabilitylab.name = "capabilitylab";
        capabilitylab.effectStyle = UILabel.Effect.None;
        capabilitylab.transform.localPosition = new Vector3(30, -318, 0);

        // One placeholder per soul row, at the same y as that row's star strip. All three start
        // hidden.
        skySoulText = UICreate.createLabel(currentProperty.gameObject, LanUtil.getValue(102801), 0, 0, 100, 30);
        skySoulText.name = "skySoulText";
        skySoulText.effectStyle = UILabel.Effect.None;
        skySoulText.transform.localPosition = new Vector3(0, -36, 0);
        landSoulText = UICreate.createLabel(currentProperty.gameObject, LanUtil.getValue(102801), 0, 0, 100, 30);
        landSoulText.transform.localPosition = new Vector3(0, -68, 0);
        landSoulText.name = "landSoulText";
        landSoulText.effectStyle = UILabel.Effect.None;
        lifeSoulText = UICreate.createLabel(currentProperty.gameObject, LanUtil.getValue(102801), 0, 0, 100, 30);
        lifeSoulText.transform.localPosition = new Vector3(0, -100, 0);
        lifeSoulText.name = "lifeSoulText";
        lifeSoulText.effectStyle = UILabel.Effect.None;
        skySoulText.depth = landSoulText.depth = lifeSoulText.depth = 3;
        skySoulText.gameObject.SetActive(false);
        landSoulText.gameObject.SetActive(false);
        lifeSoulText.gameObject.SetActive(false);

        petNameLab = UICreate.createLabel(content, LanUtil.getValue(102801), 0, 0, 100, 30);
        petNameLab.name = "petNameLab";
        petNameLab.pivot = UIWidget.Pivot.Center;
        petNameLab.transform.localPosition = new Vector3(390, -72);
        // Base values are right-pivoted at x 0 so numbers of different widths align on the right
        // edge.
        gongjiLab = UICreate.createLabel(currentProperty.gameObject, "0", 0, 0, 100, 30);
        gongjiLab.name = "gongjiLab";
        gongjiLab.effectStyle = UILabel.Effect.None;
        gongjiLab.pivot = UIWidget.Pivot.Right;
        gongjiLab.transform.localPosition = new Vector3(0, 60);
        gongjiLab.depth = 3;
        mingzhongLab = UICreate.createLabel(currentProperty.gameObject, "0", 0, 0, 100, 30);
        mingzhongLab.name = "mingzhongLab";
        mingzhongLab.effectStyle = UILabel.Effect.None;
        mingzhongLab.pivot = UIWidget.Pivot.Right;
        mingzhongLab.transform.localPosition = new Vector3(0, 28);
        mingzhongLab.depth = 3;
        baojiLab = UICreate.createLabel(currentProperty.gameObject, "0", 0, 0, 100, 30);
        baojiLab.name = "baojiLab";
        baojiLab.effectStyle = UILabel.Effect.None;
        baojiLab.pivot = UIWidget.Pivot.Right;
        baojiLab.transform.localPosition = new Vector3(0, -4);
        baojiLab.depth = 3;
        gongjiGrowAdd = UICreate.createLabel(currentProperty.gameObject, "+0", 0, 0, 100, 30);
        gongjiGrowAdd.name = "gongjiGrowAdd";
        gongjiGrowAdd.effectStyle = UILabel.Effect.None;
        gongjiGrowAdd.transform.localPosition = new Vector3(40, 60);
        gongjiGrowAdd.pivot = UIWidget.Pivot.Right;
        gongjiGrowAdd.depth = 3;
        mingzhongGrowAdd = UICreate.createLabel(currentProperty.gameObject, "+0", 0, 0, 100, 30);
        mingzhongGrowAdd.name = "mingzhongGrowAdd";
        mingzhongGrowAdd.effectStyle = UILabel.Effect.None;
        mingzhongGrowAdd.transform.localPosition = new Vector3(40, 28);
        mingzhongGrowAdd.pivot = UIWidget.Pivot.Right;
        mingzhongGrowAdd.depth = 3;
        baojiGrowAdd = UICreate.createLabel(currentProperty.gameObject, "+0", 0, 0, 100, 30);
        baojiGrowAdd.name = "baojiGrowAdd";
        baojiGrowAdd.effectStyle = UILabel.Effect.None;
        baojiGrowAdd.transform.localPosition = new Vector3(40, -4);
        baojiGrowAdd.pivot = UIWidget.Pivot.Right;
        baojiGrowAdd.depth = 3;
        gongjiSoulAdd = UICreate.createLabel(currentProperty.gameObject, "+0", 0, 0, 100, 30);
        gongjiSoulAdd.name = "gongjiSoulAdd";
        gongjiSoulAdd.effectStyle = UILabel.Effect.None;
        gongjiSoulAdd.transform.localPosition = new Vector3(100, 60);
        gongjiSoulAdd.pivot = UIWidget.Pivot.Right;
        gongjiSoulAdd.depth = 3;
        mingzhongSoulAdd = UICreate.createLabel(currentProperty.gameObject, "+0", 0, 0, 100, 30);
        mingzhongSoulAdd.name = "mingzhongSoulAdd";
        mingzhongSoulAdd.effectStyle = UILabel.Effect.None;
        mingzhongSoulAdd.transform.localPosition = new Vector3(100, 28);
        mingzhongSoulAdd.pivot = UIWidget.Pivot.Right;
        mingzhongSoulAdd.depth = 3;
        baojiSoulAdd = UICreate.createLabel(currentProperty.gameObject, "+0", 0, 0, 100, 30);
        baojiSoulAdd.name = "baojiSoulAdd";
        baojiSoulAdd.effectStyle = UILabel.Effect.None;
        baojiSoulAdd.transform.localPosition = new Vector3(100, -4);
        baojiSoulAdd.pivot = UIWidget.Pivot.Right;
        baojiSoulAdd.depth = 3;
        
        //精灵组实例化
        skyStarList = new List<UISprite>();
        landStarList = new List<UISprite>();
        lifeStarList = new List<UISprite>();
        // 24 stars are split into three rows of eight: i 0 to 7 sky, 8 to 15 land, 16 to 23 life.
        // Each row starts at x 338 with a 27-unit step.
        for (int i = 0; i < 24; i++)
        {
            UISlicedSprite starSleice = NGUITools.AddWidget<UISlicedSprite>(content);
            starSleice.depth = 3;
            starSleice.pivot = UIWidget.Pivot.TopLeft;
            starSleice.name = LanUtil.StringProfile(new string[] { "Tempfeather" + i });
            starSleice.atlas = MyUISettings.atlas;
            starSleice.spriteName = "petSoulStar0";
            starSleice.MakePixelPerfect();
            // Example: i = 10 falls in the land row at column 10 - 8 = 2, so x = 27*2 + 338 = 392
            // and y = -286. The z of -0.01 lifts stars slightly in front of the table.
            if (i < 8)
            {
                starSleice.transform.localPosition = new Vector3(27 * i + 338, -254, -0.01f);
                skyStarList.Add(starSleice);
            }
            if (i >= 8 && i < 16)
            {
                starSleice.transform.localPosition = new Vector3(27 * (i - 8) + 338, -286, -0.01f);
                landStarList.Add(starSleice);
            }
            if (i >= 16)
            {
                starSleice.transform.localPosition = new Vector3(27 * (i - 16) + 338, -318, -0.01f);
                lifeStarList.Add(starSleice);
            }
        }

        // The skill list is parented to this panel, not to content, and gets its own new depth. It
        // is positioned over the skill board with its scroll bar hidden.
        petsskilldraglist = new DragList(gameObject, new Vector4(210, 0, 525, 90), DragList.Vertical, "dragList");
        petsskilldraglist.setCell<PetSkillCell2>(100, 105, 1, 1, 83);
        petsskilldraglist.setLocation(50, -453, 0);
        petsskilldraglist.setBarVisible(false);
        petsskilldraglist.depth = PopupUtil.getNewDepth();
        petsskilldraglist.autoShowAndHideEffect(50, 40);

        // Config is read here, before iscreatedOver is set, so setDataInfo can rely on it once the
        // request has gone out.
        growUpData = MountEvolutionConfig.getGrowUpConfig();
        petSoulData = MountEvolutionConfig.getSoulConfig();
        petData = MountEvolutionConfig.getPetConfig();

        //坐骑右边面板信息
        GameObject wulusai = UICreate.createGameObject(content, 0, -10, 0);
        wulusai.name = "wulusai";

        // Mount labels. Level and name sit under content1, and the eight stat labels sit under
        // wulusai in two columns (x 596 and 739) of four rows each.
        m_lvlLab = UICreate.createLabel(content1, "", 724, -84, 100, 30);
        m_lvlLab.name = "m_lvlLab";
        m_lvlLab.effectStyle = UILabel.Effect.None;
        m_nameLab = UICreate.createLabel(content1, "", 0, 0, 100, 30);
        m_nameLab.name = "m_nameLab";
        m_nameLab.effectStyle = UILabel.Effect.None;
        m_nameLab.pivot = UIWidget.Pivot.Center;
        m_nameLab.transform.localPosition = new Vector3(672, -84);
        m_speedLab = UICreate.createLabel(wulusai, "", 0, 0, 100, 30);
        m_speedLab.name = "m_speedLab";
        m_speedLab.effectStyle = UILabel.Effect.None;
        m_speedLab.transform.localPosition = new Vector3(596, -366);
        m_liftValueLab = UICreate.createLabel(wulusai, "", 0, 0, 100, 30);
        m_liftValueLab.name = "m_liftValueLab";
        m_liftValueLab.effectStyle = UILabel.Effect.None;
        m_liftValueLab.transform.localPosition = new Vector3(596, -396);
        m_attackLab = UICreate.createLabel(wulusai, "", 0, 0, 100, 30);
        m_attackLab.name = "m_attackLab";
        m_attackLab.effectStyle = UILabel.Effect.None;
        m_attackLab.transform.localPosition = new Vector3(596, -424);
        m_defenseLab = UICreate.createLabel(wulusai, "", 0, 0, 100, 30);
        m_defenseLab.name = "m_defenseLab";
        m_defenseLab.effectStyle = UILabel.Effect.None;
        m_defenseLab.transform.localPosition = new Vector3(596, -453);
        m_critLab = UICreate.createLabel(wulusai, "", 0, 0, 100, 30);
        m_critLab.name = "m_critLab";
        m_critLab.effectStyle = UILabel.Effect.None;
        m_critLab.transform.localPosition = new Vector3(739, -366);
        m_tenacityLab = UICreate.createLabel(wulusai, "", 0, 0, 100, 30);
        m_tenacityLab.name = "m_tenacityLab";
        m_tenacityLab.effectStyle = UILabel.Effect.None;
        m_tenacityLab.transform.localPosition = new Vector3(739, -396);
        m_hitLab = UICreate.createLabel(wulusai, "", 0, 0, 100, 30);
        m_hitLab.name = "m_hitLab";
        m_hitLab.effectStyle = UILabel.Effect.None;
        m_hitLab.transform.localPosition = new Vector3(739, -424);
        m_dodgeLab = UICreate.createLabel(wulusai, "", 0, 0, 100, 30);
        m_dodgeLab.name = "m_dodgeLab";
        m_dodgeLab.effectStyle = UILabel.Effect.None;
        m_dodgeLab.transform.localPosition = new Vector3(739, -453);
        m_mountData = MountEvolutionConfig.getConfig();

        // Completes the handshake. If init was called while the layout was still being built, the
        // deferred request is sent now.
        iscreatedOver = true;
        if (isWaiting)
        {
            isWaiting = false;
            sendMsg();
        }
    }

    /// <summary>
    /// 面板数据初始化，当查看别人的萌宠坐骑的时候，需要请求别人的萌宠坐骑信息。
    /// </summary>
    public void init()
    {
        // Sends now if the layout exists. Otherwise the request is queued for the end of
        // createChildren.
        if (iscreatedOver)
        {
            sendMsg();
        }
        else
        {
            isWaiting = true;
        }
    }

    /// <summary>
    /// One-shot guard. Nothing in this class sets it back to false, so only the first call to
    /// sendMsg sends the notification.
    /// </summary>
    bool isHaveSend = false;
    void sendMsg()
    {
        if (isHaveSend)
            return;
        isHaveSend = true;

        AppFacade.getInstance().SendNotification("sOtherPetMountInfo");
    }

    ///释放资源
    public void destroy()
    {
        // Clears references to the static art. The GameObjects themselves are not destroyed here.
        Bg = null;
        skillBg = null;
        petNameBg = null;

        // Disposes the star sprites row by row and drops the lists.
        DestoryUtil.disposeUISprite(skyStarList);
        skyStarList = null;
        DestoryUtil.disposeUISprite(landStarList);
        landStarList = null;
        DestoryUtil.disposeUISprite(lifeStarList);
        lifeStarList = null;

        DestoryUtil.disposePetSkillCell(petskillList);
        petskillList = null;

        // Destroys the model instances created by the load callbacks.
        if (petModel != null)
        {
            GameObject.Destroy(petModel.gameObject);
            petModel = null;
        }
        if (mountModel != null)
        {
            GameObject.Destroy(mountModel.gameObject);
            mountModel = null;
        }

        if (petBg != null)
        {
            petBg = null;
        }
        if (mountModelBg != null)
        {
            mountModelBg = null;
        }
        if (currentProperty != null)
        {
            currentProperty = null;
        }
        // Atlas backgrounds get Clean before their references are dropped.
        if (leftFigure != null)
        {
            leftFigure.Clean();
            leftFigure = null;
        }
        if (rightFigure != null)
        {
            rightFigure.Clean();
            rightFigure = null;
        }

        if (soul != null)
        {
            soul.Clean();
            soul = null;
        }
        if (cellBg != null)
        {
            cellBg.Clean();
            cellBg = null;
        }
        // Releases the pet and vip UI atlases.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("pet", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("vip", "uiatlas"));

        // Releases one effects/petMount resource per id in the shared static skillList, then
        // empties the list for every instance.
        int i = 0;
        int len = skillList.Count;
        for (i = 0; i < len; i++)
        {
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(skillList[i].ToString(), "effects/petMount"));
        }
        skillList.Clear();

        // Releases the model bundles by the last requested names.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(mountModelName, "mounts"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(petModelName, "mounts"));




    }


    /// <summary>
    /// Empty. Cleanup lives in destroy.
    /// </summary>
    public void dispose()
    {

    }

    ///设置面板信息
    public void setDataInfo(Proto50100031 info)
    {
        // Header texts are a localized prefix plus the raw value. The level puts the value first,
        // followed by a localized suffix.
        aptitudeLab.text = LanUtil.getValue(100390) + info.ability;
        growUpLab.text = LanUtil.getValue(100391) + info.growth;
        lvlLab.text = info.beast_level + LanUtil.getValue(100660);
        capabilitylab.text = LanUtil.getValue(100392) + info.beast_force;

        List<object> growUpConfigData = JsonUtil.getMiniObject(growUpData, "aptitude") as List<object>;
        int total = growUpConfigData.Count;//总共要遍历的次数；

        // Scans tiers from 5 down to 0 and stops at the first threshold "aptitude.i" that the
        // ability reaches. For example, if ability is below aptitude.5 but at least aptitude.4,
        // the name gets nameColor[4]. If it is below every threshold, petNameLab keeps its
        // previous text.
        for (int i = 5; i >= 0; i--)
        {
            if (info.ability >= JsonUtil.getInt(growUpData, "aptitude." + i))
            {
                petNameLab.text = nameColor[i] + info.beast_name;
                break;
            }
        }

        // Each skill cell gets a Hashtable with the skill entry, the pet's level and its index in
        // skill_set.
        List<object> skillData = new List<object>();
        for (int i = 0; i < info.skill_set.Count; i++)
        {
            Hashtable hs = new Hashtable();
            hs["listdata"] = info.skill_set[i];
            hs["beastLvl"] = info.beast_level;
            hs["currentIndex"] = i;
            skillData.Add(hs);
        }
        petsskilldraglist.setListData(skillData);

        // Each soul value is spread over eight stars. value/8 is the base star tier, and the first
        // value%8 stars show one tier higher. Sprite names are "petSoulStar" followed by the tier.
        string starSprite = "petSoulStar";
        for (int i = 0; i < 8; i++)
        {
            // Example: sky_soul = 19 gives 19/8 = 2 and 19%8 = 3, so stars 0 to 2 use petSoulStar3
            // and stars 3 to 7 use petSoulStar2. A value of 16 gives petSoulStar2 on all eight.
            if (i < info.sky_soul % 8)
            {
                skyStarList[i].spriteName = starSprite + (info.sky_soul / 8 + 1);
            }
            else
            {
                skyStarList[i].spriteName = starSprite + (info.sky_soul / 8);
            }

            if (i < info.earth_soul % 8)
            {
                landStarList[i].spriteName = starSprite + (info.earth_soul / 8 + 1);
            }
            else
            {
                landStarList[i].spriteName = starSprite + (info.earth_soul / 8);
            }
            if (i < info.life_soul % 8)
            {
                lifeStarList[i].spriteName = starSprite + (info.life_soul / 8 + 1);
            }
            else
            {
                lifeStarList[i].spriteName = starSprite + (info.life_soul / 8);
            }
            // Every star is switched on first and then hidden when its soul is zero or less. This
            // undoes hiding left over from an earlier message.
            skyStarList[i].gameObject.SetActive(true);
            landStarList[i].gameObject.SetActive(true);
            lifeStarList[i].gameObject.SetActive(true);

            if (info.sky_soul <= 0)
            {
                skyStarList[i].gameObject.SetActive(false);
            }
            if (info.earth_soul <= 0)
            {
                landStarList[i].gameObject.SetActive(false);
            }
            if (info.life_soul <= 0)
            {
                lifeStarList[i].gameObject.SetActive(false);
            }
        }

        // The placeholder text is shown exactly when its row of stars is hidden.
        skySoulText.gameObject.SetActive(info.sky_soul <= 0);
        landSoulText.gameObject.SetActive(info.earth_soul <= 0);
        lifeSoulText.gameObject.SetActive(info.life_soul <= 0);

        gongjiLab.text = info.attack.ToString();
        mingzhongLab.text = info.hit.ToString();
        baojiLab.text = info.crit.ToString();
        // Grow bonuses are read from the grow-up config under the growth value, with entries 0, 1
        // and 2 used for attack, hit and crit in that order.
        gongjiGrowAdd.text = JsonUtil.getInt(growUpData, info.growth + ".property.0").ToString();
        mingzhongGrowAdd.text = JsonUtil.getInt(growUpData, info.growth + ".property.1").ToString();
        baojiGrowAdd.text = JsonUtil.getInt(growUpData, info.growth + ".property.2").ToString();

        // Soul column mapping used here: attack shows sky_value, hit shows life_value and crit
        // shows earth_value.
        gongjiSoulAdd.text = info.sky_value.ToString();
        mingzhongSoulAdd.text = info.life_value.ToString();
        baojiSoulAdd.text = info.earth_value.ToString();

        ///右面板信息添加
        Dictionary<string, object> currentData = JsonUtil.getMiniObject(m_mountData, info.mount_grade.ToString()) as Dictionary<string, object>;
        m_lvlLab.text = JsonUtil.getString(currentData, "name") + "" ;
        m_nameLab.text = JsonUtil.getString(m_mountData, info.mount_shape.ToString() + ".name") + "";
        // The stats list must have at least eight entries, read in order as speed (shown with %),
        // then the values for m_liftValueLab, attack, defence, crit, tenacity, hit and dodge.
        List<object> dataSource = currentData["currentProperty"] as List<object>;
        m_speedLab.text = "[3b270c]" + LanUtil.getValue(104901) + dataSource[0] + "%";
        m_liftValueLab.text = "[3b270c]" + LanUtil.getValue(104902) + dataSource[1];
        m_attackLab.text = "[3b270c]" + LanUtil.getValue(104903) + dataSource[2];
        m_defenseLab.text = "[3b270c]" + LanUtil.getValue(104904) + dataSource[3];
        m_critLab.text = "[3b270c]" + LanUtil.getValue(104905) + dataSource[4];
        m_tenacityLab.text = "[3b270c]" + LanUtil.getValue(104906) + dataSource[5];
        m_hitLab.text = "[3b270c]" + LanUtil.getValue(104907) + dataSource[6];
        m_dodgeLab.text = "[3b270c]" + LanUtil.getValue(104908) + dataSource[7];

        // Same model as before: the existing instance is reused and its Animator "action" is set
        // to 0. This assumes the earlier load has already finished and set petModel.
        if (petModelName == JsonUtil.getString(petData, info.beast_sort.ToString() + ".modelID"))
        {
            petModel.GetComponent<Animator>().SetInteger("action", 0);
        }
        else
        {
            // Records the new name before loading, because loadPetComplete looks up the asset by
            // this field.
            petModelName = JsonUtil.getString(petData, info.beast_sort.ToString() + ".modelID");
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(petModelName, "mounts"), loadPetComplete
                    , null, null, null, 2);
        }

        // The mount model is keyed directly by the shape id string and follows the same
        // reuse-or-load rule as the pet.
        if (mountModelName == info.mount_shape.ToString())
        {
            mountModel.GetComponent<Animator>().SetInteger("action", 0);
        }
        else
        {
            mountModelName = info.mount_shape.ToString();

            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(mountModelName, "mounts"), loadMountComplete
                    , null, null, null, 2);
        }
    }

    ///加载坐骑萌宠模型
    void loadPetComplete(LoadParam param)
    {
        // Removes the previous instance so only one pet model exists under the panel.
        if (petModel != null)
            GameObject.Destroy(petModel);

        // Instantiates the asset named by petModelName from the loaded bundle, then re-parents it
        // and sets its local transform so it sits over the pet frame (x 84), pulled forward to z
        // -100.
        petModel = Instantiate(param.assetbundle.Load(petModelName, typeof(GameObject)), gameObject.transform.localPosition, Quaternion.identity) as GameObject;
        petModel.transform.parent = gameObject.transform;
        petModel.transform.localScale = new Vector3(1, 1, 1);
		petModel.transform.localPosition = new Vector3(84, -330, -100);
		petModel.transform.eulerAngles = new Vector3(0, 130, 0);
        // Once the instance exists, the bundle is released by its URL.
        LoadManager.getInstance().removeResource(param.url);
    }
    public void loadMountComplete(LoadParam param)
    {
        // Removes the previous instance so only one mount model exists under the panel.
        if (mountModel != null)
            GameObject.Destroy(mountModel);

        mountModel = Instantiate(param.assetbundle.Load(mountModelName, typeof(GameObject)), gameObject.transform.localPosition, Quaternion.identity) as GameObject;
        mountModel.transform.parent = gameObject.transform;
        mountModel.transform.localScale = new Vector3(1, 1, 1);
        // Places the mount over the right frame (x 712) at z -500, rotated -150 degrees around Y.
        mountModel.transform.localPosition = new Vector3(712, -320, -500);
        mountModel.transform.eulerAngles = new Vector3(0, -150, 0);
        
        LoadManager.getInstance().removeResource(param.url);
        // Position override for this one shape id, applied after the default placement.
        if (mountModelName == "600000010")
        {
            mountModel.transform.localPosition = new Vector3(686, -418, -500);
        }
    }
    void loadEffectComplete(LoadParam param)
    {
        string path;
        Transform startPos;
        // customParam picks the effect asset and its attach point. Two effects go on the head
        // bone, one on the model root and one on mount_point001. If mountModel is null or the path
        // is not found, the instance is left unparented.
        if (param.customParam == "GUI_ZQ_yang_EF02")
        {
            path = "root_renwu/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head";
            effectGo = Instantiate(param.assetbundle.Load("GUI_ZQ_yang_EF02", typeof(GameObject))) as GameObject;
            if (mountModel != null && effectGo != null)
            {
                startPos = mountModel.transform.Find(path);
                if (startPos != null)
                {
                    effectGo.transform.parent = startPos;
                    effectGo.transform.localScale = Vector3.one;
                    effectGo.transform.localPosition = Vector3.zero;
                    effectGo.transform.localRotation = new Quaternion(0, 0, 0, 0);
                    // Particles are scaled down by ParticleScaler, and EffectUitl.resetShader is
                    // then applied to the effect's transform tree.
                    effectGo.AddComponent<ParticleScaler>().particleScale = 0.003125f;

                    EffectUitl.resetShader(effectGo.transform);
                }
            }
        } else if (param.customParam == "GUI_ZQ_xiongMao_EF01")
        {
            effectGo = Instantiate(param.assetbundle.Load("GUI_ZQ_xiongMao_EF01", typeof(GameObject))) as GameObject;
            if (mountModel != null && effectGo != null)
            {
                startPos = mountModel.transform;
                if (startPos != null)
                {
                    effectGo.transform.parent = startPos;
                    effectGo.transform.localScale = Vector3.one;
                    effectGo.transform.localPosition = Vector3.zero;
                    effectGo.transform.localRotation = new Quaternion(0, 0, 0, 0);
                    effectGo.AddComponent<ParticleScaler>().particleScale = 0.003125f;
                    
                    EffectUitl.resetShader(effectGo.transform);
                }
            }
        }
        else if (param.customParam == "GUI_ZQ_xiong_EF01")
        {
            path = "root_renwu/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head";
            effectGo = Instantiate(param.assetbundle.Load("GUI_ZQ_xiong_EF01", typeof(GameObject))) as GameObject;
            if (mountModel != null && effectGo != null)
            {
                startPos = mountModel.transform.Find(path);
                if (startPos != null)
                {
                    effectGo.transform.parent = startPos;
                    effectGo.transform.localScale = Vector3.one;
                    effectGo.transform.localPosition = Vector3.zero;
                    effectGo.transform.localRotation = new Quaternion(0, 0, 0, 0);
                    effectGo.AddComponent<ParticleScaler>().particleScale = 0.003125f;
                    
                    EffectUitl.resetShader(effectGo.transform);
                }
            }
        }
        else if (param.customParam == "GUI_ZQ_xiong_EF02")
        {
            path = "root_renwu/mount_point001";
            effectGo2 = Instantiate(param.assetbundle.Load("GUI_ZQ_xiong_EF02", typeof(GameObject))) as GameObject;
            if (mountModel != null && effectGo2 != null)
            {
                startPos = mountModel.transform.Find(path);
                if (startPos != null)
                {
                    effectGo2.transform.parent = startPos;
                    effectGo2.transform.localScale = Vector3.one;
                    effectGo2.transform.localPosition = Vector3.zero;
                    effectGo2.transform.localRotation = new Quaternion(0, 0, 0, 0);
                    effectGo2.AddComponent<ParticleScaler>().particleScale = 0.003125f;

                    EffectUitl.resetShader(effectGo2.transform);
                }
            }
        }
    }

    ///ITabbed
    public bool isCreated()
    {
        // ITabbed members. The panel always reports itself as created, whatever iscreatedOver
        // holds.
        return true;
    }

    public string getTitle()
    {
        // Localized title for the tab.
        return LanUtil.getValue(100904);
    }

    public string getEnglishTitle()
    {
        // Fixed key, the same as the name that Start gives the GameObject.
        return "OtherCutePanel";
    }
}
