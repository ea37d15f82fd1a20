/**
 * 显示他人信息面板 
 **/

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using AssemblyCSharp;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// Tab page that shows another player's stats and skills without letting them be edited. Start
/// builds every widget, init requests the data once, and setPlayerData writes the reply into the
/// widgets. destroy releases the atlas-backed pieces and the skill previews.
/// </summary>
public class OtherPlayerPanel : MonoBehaviour,ITabbed
{
    /// <summary>
    /// Five x,y pairs arranged in two columns (x 422 and 606) and three rows.
    /// </summary>
    private int[,] btnPos ={ { 422,  -233 }, { 606, -233 },{422,-305},{606,-305},{422,-373} };

    /// <summary>
    /// Created in createChildren under content and filled by setPlayerData through setUsData;
    /// destroy calls its destroy and then drops the reference.
    /// </summary>
    public OtherPlayerInfoPanel infoPanel;
    /// <summary>
    /// 初始化ui 显示项
    /// </summary>
    /// 
    private UILabel lvlText;
    private UILabel liftText;
    private UILabel nameText;
    private UILabel attackText;
    private UILabel defenceText;
    private UILabel criticalText;
    private UILabel hitText;
    private UILabel toughnessText;
    private UILabel dodgeText;
    private UILabel factionNameText;
    private UILabel forceText;
    private UILabel luckyText;
    private UILabel hpText;
    private VIPSprite vipSprite;
    
    /// <summary>
    /// Becomes true at the end of createChildren, once every label that setPlayerData writes to
    /// exists; init reads it to decide whether the request can go out now.
    /// </summary>
    private bool iscreatedOver=false;

    /// <summary>
    /// Set by init when it runs before createChildren has finished; createChildren clears it and
    /// sends the deferred request itself.
    /// </summary>
    private bool isWaiting=false;
    
    /// <summary>
    /// Carries its own UIPanel, so its depth is separate from imageContain; the name, power, VIP
    /// badge, skill previews and info panel are parented here and share its (0,-40) offset.
    /// </summary>
    private GameObject content;
    /// <summary>
    /// Background sprites live here at z 0.1, behind the content widgets at z 0.
    /// </summary>
    private GameObject imageContain;
    private UIAtlasSimpleBg skillIcon;
    private UILabel skillName;
    private UISprite skillNameBg;
    private GameObject bgEffect;
    private UIAtlasSimpleBg nameBg;
    private UISprite attackBg;
    private UISprite rightBg;
    private UIAtlasSimpleBg propertyBg;
    private UISprite textBg;
    private UISprite skillBg;
    /// <summary>
    /// Loaded from SkillConfig in Start, before the widgets are built.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, object> skillData;
    private UILabel slaughter;   //杀戮
    private UILabel profession; //职业

    /// <summary>
    /// Unity calls this once before the first frame; the panel is moved to (91,-35) only after
    /// createChildren, and the children are unaffected because their positions are local.
    /// </summary>
    void Start()
    {
        skillData = SkillConfig.getConfig();
        this.gameObject.name = "OtherPlayerPanel";
        createChildren();
        this.gameObject.transform.localPosition = new Vector3(91, -35, 0);
    }
    protected void createChildren()
    {
        content = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        content.AddComponent<UIPanel>();
        content.transform.localPosition = new Vector3(0, -40, 0);
        // Each panel instance takes a fresh depth from PopupUtil when it is built.
        content.GetComponent<UIPanel>().depth = PopupUtil.getNewDepth();
        imageContain = UICreate.createGameObject(this.gameObject, 0, 0, 0f);
        imageContain.name = "imgConteng";
        imageContain.transform.localPosition = new Vector3(0, 0, 0.1f);

        GameObject propertyGroup = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        propertyGroup.name = "propertyGroup";
        // Every stat label is placed relative to this group at (-100,172), so moving the group
        // moves the whole stat block together.
        propertyGroup.transform.localPosition = new Vector3(-233+133, 172);

        UISprite titleSprite = NGUITools.AddWidget<UISprite>(imageContain);
        titleSprite.type = UIBasicSprite.Type.Sliced;
        titleSprite.name = "titleSprite";
        titleSprite.depth = 0;
        titleSprite.atlas = MyUISettings.atlas;
        titleSprite.spriteName = "window_title";
        titleSprite.transform.localScale = new Vector3(1f, 1f, 1f);
        titleSprite.transform.localPosition = new Vector3(504-98, -8, 0);
        // The title bar is 974 wide and centred at x 406 (504-98).
        titleSprite.SetDimensions(974, 50);

        UILabel topText = UICreate.createYellowLabel(content, "label", 0, 0, 100, 30, 20);
        topText.fontSize = 30;
        topText.text = LanUtil.getValue(110331);
        topText.effectStyle = UILabel.Effect.None;
        topText.pivot = UIWidget.Pivot.Center;
        topText.transform.localPosition = new Vector3(403, 30, 0);

        UISprite cutoffRule3 = UICreate.createUISprite(propertyGroup, "cutoffRule", 752, -315, null, null);
        cutoffRule3.SetDimensions(380, 2);
        cutoffRule3.depth = 2;

        //中间竖线
        attackBg = UICreate.createUISprite(imageContain.gameObject, "cutoffRule3", 404, -276, null, null);
        attackBg.SetDimensions(2, 439);
        attackBg.name = "attackBg";
        attackBg.depth = 1;

        //右边背景
        rightBg = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 648, -274, null, null);
        rightBg.SetDimensions(460, 462);
        rightBg.name = "rightBg";
        rightBg.depth = 0;

        skillBg = UICreate.createUISprite(propertyGroup, "defaultBaseboard12", 748, -366, null, null);
        skillBg.SetDimensions(440, 284);
        skillBg.name = "skillBg";
        skillBg.depth = 1;

        // The level label starts with a placeholder formatted with 99; setPlayerData rewrites it.
        lvlText = UICreate.createYellowLabel1(propertyGroup, String.Format(LanUtil.getValue(102800), 99), 491, -265, 100, 30, 20);
        lvlText.name = "lvlText";
        lvlText.pivot = UIWidget.Pivot.TopLeft;
        lvlText.transform.localPosition = new Vector3(670-107, -235, 0);
        lvlText.depth = 2;
        lvlText.effectStyle = UILabel.Effect.None;
        liftText = UICreate.createYellowLabel1(propertyGroup, "0", 656, -87, 100, 30, 20);
        liftText.name = "liftText";
        liftText.pivot = UIWidget.Pivot.TopLeft;
        liftText.transform.localPosition = new Vector3(670, -66);

        nameText = UICreate.createLabel(content, "", 233 - 58, -198 + 182, 100, 30, 20);
        nameText.name = "nameText";
        nameText.pivot = UIWidget.Pivot.Center;
        nameText.depth = 3;
        nameText.effectStyle = UILabel.Effect.None;
        nameText.fontSize = 20;
        hpText = UICreate.createYellowLabel1(propertyGroup, "0", 563, -388, 100, 30, 20);
        hpText.name = "hpText";
        hpText.pivot = UIWidget.Pivot.TopLeft;
        hpText.effectStyle = UILabel.Effect.None;
        hpText.depth = 2;
        attackText = UICreate.createYellowLabel1(propertyGroup, "0", 563, -343, 100, 30, 20);
        attackText.name = "attackText";
        attackText.pivot = UIWidget.Pivot.TopLeft;
        attackText.depth = 2;
        attackText.effectStyle = UILabel.Effect.None;

        defenceText = UICreate.createYellowLabel1(propertyGroup, "0", 757, -343, 100, 30, 20);
        defenceText.name = "defenceText";
        defenceText.pivot = UIWidget.Pivot.TopLeft;
        defenceText.depth = 2;
        defenceText.effectStyle = UILabel.Effect.None;
        criticalText = UICreate.createYellowLabel1(propertyGroup, "0", 757, -435, 100, 30, 20);
        criticalText.name = "criticalText";
        criticalText.pivot = UIWidget.Pivot.TopLeft;
        criticalText.depth = 2;
        criticalText.effectStyle = UILabel.Effect.None;
        hitText = UICreate.createYellowLabel1(propertyGroup, "0", 757, -388, 100, 30, 20);
        hitText.name = "hitText";
        hitText.pivot = UIWidget.Pivot.TopLeft;
        hitText.depth = 2;
        hitText.effectStyle = UILabel.Effect.None;
        toughnessText = UICreate.createYellowLabel1(propertyGroup, "0", 563, -479, 100, 30, 20);
        toughnessText.name = "toughnessText";
        toughnessText.pivot = UIWidget.Pivot.TopLeft;
        toughnessText.depth = 2;
        toughnessText.effectStyle = UILabel.Effect.None;
        dodgeText = UICreate.createYellowLabel1(propertyGroup, "0", 563, -434, 100, 30, 20);
        dodgeText.name = "avoidText";
        dodgeText.pivot = UIWidget.Pivot.TopLeft;
        dodgeText.depth = 2;
        dodgeText.effectStyle = UILabel.Effect.None;
        factionNameText = UICreate.createYellowLabel1(propertyGroup, LanUtil.getValue(110317), 563, -291, 100, 30, 20);
        factionNameText.name = "factionNameText";
        factionNameText.pivot = UIWidget.Pivot.TopLeft;
        factionNameText.depth = 2;
        factionNameText.effectStyle = UILabel.Effect.None;
        // Power value at x 160 (172-12); the "战力:" caption below sits 50 units to its left, at x
        // 110, on the same row (y -51).
        forceText = UICreate.createLabel(content, "0", 173, -52,100,30,20);
        forceText.name = "forceText";
        forceText.pivot = UIWidget.Pivot.TopLeft;
        forceText.effectStyle = UILabel.Effect.None;
        forceText.fontSize = 22;
        forceText.effectColor = new Color(1, 0.5f, 0f);
        forceText.transform.localPosition = new Vector3(172-12, -51);
        UILabel forceAce = UICreate.createLabel(content, "战力:", 173, -52, 100, 30, 20);
        forceAce.name = "forceAce";
        forceAce.pivot = UIWidget.Pivot.TopLeft;
        forceAce.effectStyle = UILabel.Effect.None;
        forceAce.fontSize = 22;
        forceAce.effectColor = new Color(1, 0.5f, 0f);
        forceAce.transform.localPosition = new Vector3(172-62, -52+1);

        //第二个类,信息面板
        GameObject infoPanelObject = new GameObject();
        infoPanel = infoPanelObject.AddComponent<OtherPlayerInfoPanel>();
        infoPanelObject.name = "otherPlayerInfoPanel";
        // A new GameObject starts on the default layer; copying content's layer keeps the info
        // panel drawn with the rest of the window.
        infoPanelObject.layer = content.layer;
        infoPanelObject.transform.parent = content.transform;
        infoPanel.gameObject.transform.localPosition = new Vector3(-14, -66, 0);
        infoPanel.imageType = 7;
        luckyText = UICreate.createYellowLabel1(propertyGroup, "", 757, -479, 100, 30, 20);
        luckyText.name = "luckyText";
        luckyText.pivot = UIWidget.Pivot.TopLeft;
        luckyText.depth = 2;
        luckyText.effectStyle = UILabel.Effect.None;
        slaughter = UICreate.createYellowLabel1(propertyGroup, "", 757, -291, 100, 30, 20);
        slaughter.name = "slaughter";
        slaughter.pivot = UIWidget.Pivot.TopLeft;
        slaughter.depth = 2;
        slaughter.effectStyle = UILabel.Effect.None;
        profession = UICreate.createYellowLabel1(propertyGroup, "", 757, -240, 100, 30, 20);
        profession.name = "profession";
        profession.pivot = UIWidget.Pivot.TopLeft;
        profession.depth = 2;
        profession.effectStyle = UILabel.Effect.None;
        profession.transform.localPosition = new Vector2(757, -235);
        //vipSprite
        vipSprite = UICreate.CreateVIPSprite(content, (int)PlayerData.getInstance().data.vipType,825,17-52,76,46);
        vipSprite.name = "vipSprite";
        vipSprite.setDepth(3);
        // The flag is set only after every widget exists, so a deferred request from init is sent
        // from here once building is complete.
        iscreatedOver=true;
        if(isWaiting)
        {
            isWaiting = false;
            sendMsg();
        }
    }

    /// <summary>
    /// Can be called before Start has run; in that case the request waits in isWaiting until
    /// createChildren finishes.
    /// </summary>
    public void init()
    {
        if (iscreatedOver){
            sendMsg();
        } else {
            isWaiting = true;
        }
    }

    /// <summary>
    /// Makes the request one-shot per panel instance: after the first send, later init or
    /// createChildren paths send nothing.
    /// </summary>
    bool isHaveSend = false;

    void sendMsg()
    {
        if (isHaveSend) return;
        isHaveSend = true;
        // otherPlayerInfoCommand handles this notification name by calling
        // OtherPlayerInforProxy.sOtherInfo; no body is attached.
        AppFacade.getInstance().SendNotification("sGetOtherInfo");
    }

    /// <summary>
    /// Filled by setPlayerData, one preview per skill, and emptied by destroy.
    /// </summary>
    private System.Collections.Generic.List<SkillPreview> skillList = new System.Collections.Generic.List<SkillPreview>();

    /// <summary>
    /// Each stat label is first passed to FontConfig.changeNumLabel with an empty string. The
    /// localized, formatted text is then appended with +=, so the final text is whatever
    /// changeNumLabel leaves plus the new value.
    /// </summary>
    public void setPlayerData(Proto.Proto50100156 infoData)
    {
        FontConfig.changeNumLabel(attackText, "", 20);
        FontConfig.changeNumLabel(defenceText, "", 20);
        FontConfig.changeNumLabel(hitText, "", 20);
        FontConfig.changeNumLabel(dodgeText, "", 20);
        FontConfig.changeNumLabel(criticalText, "", 20);
        FontConfig.changeNumLabel(toughnessText, "", 20);
        FontConfig.changeNumLabel(hpText, "", 20);
        FontConfig.changeNumLabel(lvlText, "", 20);
        FontConfig.changeNumLabel(luckyText, "", 20);
        FontConfig.changeNumLabel(slaughter, "", 20);
        FontConfig.changeNumLabel(profession, "", 20);
        FontConfig.changeNumLabel(factionNameText, "", 20);
        nameText.text = FontConfig.makeColorStr(infoData.role_name, "FFFFFF");
        attackText.text += String.Format(LanUtil.getValue(110318), infoData.attack_lower, infoData.attack_upper);
        defenceText.text += String.Format(LanUtil.getValue(110319), infoData.defence_lower, infoData.defence_upper);
        hitText.text += String.Format(LanUtil.getValue(110320), infoData.hit);
        dodgeText.text += String.Format(LanUtil.getValue(110321), infoData.dodge);
        criticalText.text += String.Format(LanUtil.getValue(110322), infoData.crit);
        toughnessText.text += String.Format(LanUtil.getValue(110323), infoData.toughness);
        hpText.text += String.Format(LanUtil.getValue(110332), infoData.max_blood);
        // Levels of 1000 and above are split into two numbers for a two-value format: 1050 gives 1
        // and 50, while 999 uses the single-value format.
        if (infoData.level >= 1000)
            lvlText.text += String.Format(LanUtil.getValue(110324), infoData.level / 1000, infoData.level % 1000);
        else
            lvlText.text += String.Format(LanUtil.getValue(110325), infoData.level);
        luckyText.text += String.Format(LanUtil.getValue(110326), infoData.lucky);
        slaughter.text += String.Format(LanUtil.getValue(110327), infoData.killing_value);
        // War career maps to text 107026 and Wiz to 107027; any other career value falls through
        // to 107028.
        profession.text += String.Format(LanUtil.getValue(110328), infoData.career == (int)PlayerCareerEnum.War ? LanUtil.getValue(107026) : infoData.career == (int)PlayerCareerEnum.Wiz ? LanUtil.getValue(107027) : LanUtil.getValue(107028));
        vipSprite.SetType(infoData.vip_status);
        // A league_id of 0 shows localized text 105310 in place of league_name.
        factionNameText.text += String.Format(LanUtil.getValue(110329), infoData.league_id == 0 ? LanUtil.getValue(105310) : infoData.league_name);

        forceText.text = infoData.fight_force.ToString();
        // Previews go in a row on content at y -370, with x = 485 + 114·i: 485, 599 and 713 for
        // the first three skills. Each call appends to skillList.
        for (int i = 0; i < infoData.skill_list.Count; i++)
        {
            SkillPreview sp = new SkillPreview(content, infoData.skill_list[i].skill_id, infoData.skill_list[i].skill_level, 420 + 65+i * 114, -370);
            skillList.Add(sp);
        }
        // The info panel receives the same protobuf message to fill its own part of the view.
        infoPanel.setUsData(infoData);
    }

    /// <summary>
    /// 清理窗口
    /// </summary>
    public void destroy()
    {
        // infoPanel is torn down first through its own destroy. After that, atlas backgrounds get
        // Clean before their fields are nulled, while plain sprites and labels only have their
        // references dropped.
        if (infoPanel != null)
        {
            infoPanel.destroy();
            infoPanel = null;
        }
        vipSprite = null;
        if (bgEffect != null)
            bgEffect = null;
        if (propertyBg != null)
        {
            propertyBg.Clean();
            propertyBg = null;
        }
        skillBg = null;
        if (nameBg != null)
        {
            nameBg.Clean();
            nameBg = null;
        }
        if (attackBg != null) {
            attackBg = null;
        }
        if (rightBg != null)
        {
            rightBg = null;
        }
        textBg = null;
        if (skillIcon != null)
        {
            skillIcon.Clean();
            skillIcon = null;
        }
        if (skillName != null)
        {
            skillName.text = "";
            skillName = null;
        }
        if (skillNameBg != null)
        {
            skillNameBg = null;
        }
        // Each preview cleans its atlas widgets; clearing the list afterwards means a later
        // setPlayerData starts from an empty list.
        foreach(SkillPreview sp in skillList)
        {
            sp.destroy();
        }
        skillList.Clear();
        // Releases the skillIcon and pack atlas resources through LoadManager once the panel no
        // longer shows them.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("skillIcon", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("pack", "uiatlas"));
    }

    public bool isCreated()
    {
        return true;
    }
    /// <summary>
    /// The tab title comes from localization key 102806; getEnglishTitle returns a fixed
    /// identifier.
    /// </summary>
    public string getTitle()
    {
        return LanUtil.getValue(102806);
    }

    public string getEnglishTitle()
    {
        return "OtherPlayerPanel";
    }
    public void dispose()
    {

    }

}



/// <summary>
/// Plain object, not a MonoBehaviour, that builds one skill tile under a parent: icon, frame,
/// single/group badge, name plate and level text. It keeps only references to the widgets, and the
/// tile's GameObject stays parented under parent.
/// </summary>
public class SkillPreview
{
    private UIAtlasSimpleBg skillIcon;

    private UIAtlasSimpleBg skillFrame;
    private UIAtlasSimpleBg skillType;
    private UILabel skillName;
    private UILabel skillLevel;
    private UISprite skillNameBg;

    public SkillPreview(GameObject parent, int skill_id, int skill_lvl,int x=0, int y=0)
    {
        // The tile root is placed at (x,y) and named after the skill, e.g. skill 1203 gives
        // "skill1203".
        GameObject @base = UICreate.createGameObject(parent, x, y, 0);
        @base.name = "skill" + skill_id;
        // A 74×74 icon loaded by skill id sits centred inside an 88×88 frame; depth 2 puts the
        // icon above the frame.
        skillIcon = UICreate.createUIAtlasSimpleBg(@base, UrlManager.ModuleAtlasPath("toolIcon", skill_id.ToString(), "uiatlas"), 0f, 0f, 74, 74, 0f);
        skillIcon.depth = 2;
        skillFrame = UICreate.createUIAtlasSimpleBg(@base, UrlManager.ModuleAtlasPath("toolIcon", "itemBg", "uiatlas"), 0f, 0f, 88, 88, 0f);
        // The corner badge at (-27,27) uses the "group" image when SkillUtil.isMulit says so, and
        // "single" otherwise.
        skillType = UICreate.createUIAtlasSimpleBg(@base, UrlManager.ModuleAtlasPath("toolIcon", SkillUtil.isMulit(skill_id) ? "group" : "single", "uiatlas"), -27, 27);
        skillType.depth = 3;
        skillNameBg = UICreate.createUISprite(@base, "defaultBaseboard6", -1, -58,null,null);
        skillNameBg.SetDimensions(90, 28);
        // The name is looked up in SkillConfig under the key "<id>.name", e.g. "1203.name".
        skillName = UICreate.createLabel(@base, JsonUtil.getString(SkillConfig.getConfig(), skill_id + ".name"), 0, 0, 100, 30, 20);
        skillName.pivot = UIWidget.Pivot.Center;
        skillName.transform.localPosition = new Vector3( - 2, -59);
        // Level text such as "Lv.3", drawn in yellow at depth 5 so it sits above the icon and
        // badge.
        skillLevel = UICreate.createLabel(@base, "Lv." + skill_lvl, -17,-27,100,30,20);
        skillLevel.color = Color.yellow;
        skillLevel.fontSize = 18;
        skillLevel.depth = 5;
    }

    /// <summary>
    /// Only the three atlas-backed widgets are cleaned; nulling them makes a second call a no-op.
    /// </summary>
    public void destroy()
    {
        if (skillIcon != null)
        {
            skillIcon.Clean();
            skillIcon = null;
        }
        if (skillFrame != null)
        {
            skillFrame.Clean();
            skillFrame = null;
        }
        if (skillType != null)
        {
            skillType.Clean();
            skillType = null;
        }
    }
}


/// <summary>
/// PureMVC command that routes the other-player notifications to OtherPlayerInforProxy. The proxy
/// is looked up on the first Execute and cached for later calls.
/// </summary>
public class otherPlayerInfoCommand : SimpleCommand
{
    OtherPlayerInforProxy proxy;
    public override void Execute(INotification notification)
    {
        object data = notification.Body;
        string notificationName = notification.Name;
        if (proxy == null)
            proxy = Facade.RetrieveProxy(OtherPlayerInforProxy.NAME) as OtherPlayerInforProxy;

        switch (notificationName)
        {
            // The notification body is passed to the proxy unchanged.
            case "sOtherPetMountInfo":
                proxy.sOtherPetInfo(data); break;
            // The body is ignored here; names other than these two cases do nothing.
            case "sGetOtherInfo":
                proxy.sOtherInfo(); break;
        }
    }

}

/// <summary>
/// Tab page for the full mail list; init sets shared mail state and then asks for the list.
/// </summary>
public class AllMailPanel : MonoBehaviour,ITabbed
{
    void Start()
    {
        this.gameObject.name = "AllMailPanel";
        transform.localScale = Vector3.one;
    }

    public void init()
    {
        // The tab name is static state in MailDataCenter, and index 0 resets the mail window's
        // selection.
        MailDataCenter.currentTabName = "all";
        MailWindow.instance.index = 0;
        // MailCommand handles "sMailList" by calling MailProxy.sMailList.
        AppFacade.Instance.SendNotification("sMailList");
    }

    public void dispose()
    {
    }

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return LanUtil.getValue(100037);
    }
    public string getEnglishTitle()
    {
        return "AllMail";
    }
}
/// <summary>
/// PureMVC command that maps mail notification names to MailProxy calls, looking up the proxy on
/// the first Execute and caching it.
/// </summary>
public class MailCommand : SimpleCommand
{
    MailProxy proxy;

    public override void Execute(INotification notification)
    {
        object data = notification.Body;
        string notificationName = notification.Name;
        if (proxy == null)
            proxy = Facade.RetrieveProxy(MailProxy.NAME) as MailProxy;

        switch (notificationName)
        {
            case "sMailList":
                proxy.sMailList(); break;
            case "sMailDetailInfo":
                // (long)data unboxes the body, so a body that is not a boxed long, such as a boxed
                // int, throws InvalidCastException.
                proxy.sMailDetailInfo((long)data); break;
            case "sSubmitAllAttachment":
                proxy.sSubmitAllAttachment(); break;
            case "sSubmitAttachment":
                proxy.sSubmitAttachment((long)data); break;
            case "sDeleteMail":
                // With "as", a body of the wrong type reaches the proxy as null rather than
                // throwing.
                proxy.sDeleteMail(data as deleteMailVO); break;
            case "sSendMail":
                proxy.sSendMail(data as MailInfoVO); break;
        }
    }
}
/// <summary>
/// Static store of the mail lists. arrSortAll must run before any other member, because it creates
/// the lists; after that, every change ends in deleteOrReadSort, which rebuilds the unread-first
/// order.
/// </summary>
public class MailDataCenter
{
    public const int PRIVATEMAIL = 301;
    public const int SYSTEMMAIL = 302;
    private static MailDataCenter instance;

    /// <summary>
    /// Ordering invariant: all unread mails first, then the read ones, each group newest first.
    /// </summary>
    public static System.Collections.Generic.List<Proto.ProtoMailInfo> allMail;

    public static System.Collections.Generic.List<Proto.ProtoMailInfo> noRead;
    public static System.Collections.Generic.List<Proto.ProtoMailInfo> haveRead;
    /// <summary>
    /// Guards the one-time creation of the three lists in arrSortAll.
    /// </summary>
    static bool isInit = false;
    public static string currentTabName;
    /// <summary>
    /// 对所有信件进行排序
    /// </summary>
    /// <param name="mailList"></param>
    public static void arrSortAll(System.Collections.Generic.List<Proto.ProtoMailInfo> mailList)
    {
        // Sorts the caller's list in place with defaultSort, then splits it into unread and read.
        // For example, unread A (time 9) and read B (time 5) and C (time 7) give allMail = A, C,
        // B.
        if (!isInit)
        {
            allMail = new System.Collections.Generic.List<Proto.ProtoMailInfo>();
            noRead = new System.Collections.Generic.List<Proto.ProtoMailInfo>();
            haveRead = new System.Collections.Generic.List<Proto.ProtoMailInfo>();
            isInit = true;
        }
        haveRead.Clear();
        noRead.Clear();
        allMail.Clear();

        int length = mailList.Count;

        mailList.Sort(new defaultSort());
        for (int i = 0; i < length; ++i)
        {
            if (mailList[i].has_read == (int)MailReadEnum.HaveRead)
            {
                haveRead.Add(mailList[i]);
            }
            else
            {
                noRead.Add(mailList[i]);
            }
        }

        allMail.AddRange(noRead);

        // Only the read group is re-sorted, with attachment value taking priority over time,
        // before being appended after the unread group.
        haveRead.Sort(new defaultSortHaveRead());
        allMail.AddRange(haveRead);
    }

    /// <summary>
    /// 是否有已读并有附件的邮件
    /// </summary>
    /// <returns></returns>
    public static bool isReadHaveFJ(int type)
    {
        // type 1 checks only the read mails; any other value checks every mail.
        if (type == 1)
        {
            int length = haveRead.Count;

            for (int i = 0; i < length; ++i)
            {
                if (haveRead[i].has_attach == (int)MailAttachEnum.HaveAttach)
                {
                    return true;
                }
            }

            return false;
        }
        else {
            int length = allMail.Count;

            for (int i = 0; i < length; ++i)
            {
                if (allMail[i].has_attach == (int)MailAttachEnum.HaveAttach)
                {
                    return true;
                }
            }
            return false;
        }

        
    }

    /// <summary>
    /// Uses the first entry with a matching id; an id that is not present returns false.
    /// </summary>
    public static bool isOneHaveFJ(long mailID)
    {
        int length = allMail.Count;

        for (int i = 0; i < length; ++i)
        {
            if (allMail[i].mail_id == mailID)
            {
                return allMail[i].has_attach == (int)MailAttachEnum.HaveAttach;
            }
        }

        return false;
    }

    /// <summary>
    /// 读取一封邮件
    /// </summary>
    /// <param name="mailID"></param>
    public static void readOneMail(long mailID)
    {
        // Marks only the first match; the lists are re-sorted even when no id matched.
        int length = allMail.Count;

        for (int i = 0; i < length; ++i)
        {
            if (allMail[i].mail_id == mailID)
            {
                allMail[i].has_read = (int)MailReadEnum.HaveRead;
                break;

            }
        }

        deleteOrReadSort();
    }
    /// <summary>
    /// 提取一封邮件的附件
    /// </summary>
    /// <param name="mailID"></param>
    public static void extractOneMail(long mailID)
    {
        int length = allMail.Count;

        for (int i = 0; i < length; ++i)
        {
            if (allMail[i].mail_id == mailID)
            {
                // Taking the attachment also marks the mail read, so it moves into the read group
                // on re-sort.
                allMail[i].has_attach = (int)MailAttachEnum.NoAttach;
                allMail[i].has_read = (int)MailReadEnum.HaveRead;
                break;
            }
        }

        deleteOrReadSort();
    }
    /// <summary>
    /// 读取一封邮件
    /// </summary>
    /// <param name="mailID"></param>
    public static void readMail(long mailID,int leftTimes)
    {
        int length = allMail.Count;

        // Walks backwards so RemoveAt does not shift entries that are still to be visited. There
        // is no break, so every entry with this id is updated, and a leftTimes of 0 removes each
        // of them.
        for (int i = length - 1; i >= 0; i--)
        {
            if (allMail[i].mail_id == mailID)
            {
                allMail[i].has_read = (int)MailReadEnum.HaveRead;
                allMail[i].left_minute = leftTimes;
                if (leftTimes == 0)
                {
                    allMail.RemoveAt(i);
                }
            }
        }

        deleteOrReadSort();
    }
    /// <summary>
    /// 提取所有邮件的附件
    /// </summary>
    public static void extractAllMail()
    {
        // Every mail with an attachment is cleared of it and marked read in one pass, followed by
        // a single re-sort.
        int length = allMail.Count;

        for (int i = 0; i < length; ++i)
        {
            if (allMail[i].has_attach == (int)MailAttachEnum.HaveAttach)
            {
                allMail[i].has_attach = (int)MailAttachEnum.NoAttach;
                allMail[i].has_read = (int)MailReadEnum.HaveRead;

            }
        }

        deleteOrReadSort();
    }
    /// <summary>
    /// 删除一封邮件
    /// </summary>
    /// <param name="mailID"></param>
    public static void delteOneMail(long mailID)
    {
        int length = allMail.Count;

        // Removes the first match found from the end of the list.
        for (int i = length - 1; i >= 0; i--)
        {
            if (allMail[i].mail_id == mailID)
            {
                allMail.Remove(allMail[i]);
                break;
            }
        }

        deleteOrReadSort();
    }

    /// <summary>
    /// 删除已读邮件
    /// </summary>
    public static void deleteReadMail()
    {
        int length = allMail.Count;

        // Iterates from the end so removals do not shift entries that are still to be checked.
        for (int i = length - 1; i >= 0; i--)
        {
            if (allMail[i].has_read == (int)MailReadEnum.HaveRead)
            {
                allMail.Remove(allMail[i]);
            }

        }
        deleteOrReadSort();
    }
    /// <summary>
    /// 删除所有邮件
    /// </summary>
    public static void deleteAllMail()
    {
        // The lists stay allocated, so later calls still work without arrSortAll; no re-sort is
        // needed on empty lists.
        haveRead.Clear();
        noRead.Clear();
        allMail.Clear();
    }

    /// <summary>
    /// Rebuilds noRead, haveRead and allMail from the current allMail contents. Read mails keep
    /// plain defaultSort order here rather than the attachment-first order used by arrSortAll.
    /// </summary>
    public static void deleteOrReadSort()
    {
        haveRead.Clear();
        noRead.Clear();

        int length = allMail.Count;

        allMail.Sort(new defaultSort());

        for (int i = 0; i < length; ++i)
        {
            if (allMail[i].has_read == (int)MailReadEnum.HaveRead)
            {
                haveRead.Add(allMail[i]);
            }
            else
            {
                noRead.Add(allMail[i]);
            }
        }
        System.Collections.Generic.List<Proto.ProtoMailInfo> newMail = new System.Collections.Generic.List<Proto.ProtoMailInfo>();

        newMail.AddRange(noRead);
        newMail.AddRange(haveRead);

        // The old list is emptied before allMail points at the new one, so any other holder of the
        // old reference sees an empty list; noRead and haveRead keep the same instances.
        allMail.Clear();

        allMail = newMail;
        newMail = null;
    }

}

/// <summary>
/// Newest mail_time first, with ties broken by higher mail_id first. For example, (time 5, id 1),
/// (time 5, id 3) and (time 9, id 2) sort to id 2, id 3, id 1.
/// </summary>
public class defaultSort : IComparer<Proto.ProtoMailInfo>
{
    public int Compare(Proto.ProtoMailInfo x, Proto.ProtoMailInfo y)
    {
        if (y.mail_time == x.mail_time)
        {

            return y.mail_id.CompareTo(x.mail_id);

        }
        return y.mail_time.CompareTo(x.mail_time);
    }
}

/// <summary>
/// Higher has_attach value first; within equal values it falls back to the defaultSort order of
/// newest time, then higher id.
/// </summary>
public class defaultSortHaveRead : IComparer<Proto.ProtoMailInfo>
{
    public int Compare(Proto.ProtoMailInfo x, Proto.ProtoMailInfo y)
    {
        if (y.has_attach == x.has_attach)
        {
            if (y.mail_time == x.mail_time)
            {

                return y.mail_id.CompareTo(x.mail_id);

            }
            return y.mail_time.CompareTo(x.mail_time);

        }
        return y.has_attach.CompareTo(x.has_attach);
    }
}
/// <summary>
/// The constructor creates both lists, so callers can add goods to a new instance without null
/// checks.
/// </summary>
public class MailInfoVO
{
    public long mail_id;
    public int mail_type;
    public string role_name;
    public int roleVipType;
    public string mail_title;
    public string mail_content;
    public int gold;
    public int coupon;
    public int copper;
    public int bind_copper;
    public System.Collections.Generic.List<Proto.ProtoItem> goods_list;
    public System.Collections.Generic.List<Proto.MailAttach> sendGood_list;
    public int left_minute;
    public MailInfoVO()
    {
        goods_list = new System.Collections.Generic.List<Proto.ProtoItem>();
        sendGood_list = new System.Collections.Generic.List<Proto.MailAttach>();
    }
}

/// <summary>
/// Static pool of mail item objects, kept under a container in the window UI root.
/// </summary>
public class MailItemPool : MonoBehaviour
{
    public GameObject Mail;
    public static MailItemPool instance;
    public static MailItemPrb MailPrefabs;
    private static List<GameObject> pooledObjects;
    public static bool isHaveCreate = false;
    protected static GameObject containerObject;

    public static GameObject getMailPrefabs()
    {
        // The container and the list are created on first request and parented under the window UI
        // root, and again when a new start has replaced that root and the container with it.
        if (containerObject == null)
        {
			isHaveCreate = true;

            containerObject = new GameObject("MailItemPool");

            containerObject.transform.parent = DataUtils.getWindowUIGo.transform;

            pooledObjects = new List<GameObject>();
        }

        // Reuse takes the oldest pooled object (index 0), detaches it from the container and
        // reactivates it.
        if (pooledObjects.Count > 0)
        {
            GameObject obj = pooledObjects[0];

            pooledObjects.RemoveAt(0);

            obj.transform.parent=null;
            obj.SetActive(true);

            return obj;
        }
        // With an empty pool, a new GameObject with MailItemPrb is made; MailPrefabs always refers
        // to the most recently created one.
        GameObject go = new GameObject();
        MailPrefabs = go.AddComponent<MailItemPrb>();
        return MailPrefabs.gameObject;
    }

    /// <summary>
    /// Requires getMailPrefabs to have run first, since the container and the list are created
    /// there. The object is deactivated and moved under the container until the next request.
    /// </summary>
    public static void PoolObject(GameObject obj)
    {

        obj.SetActive(false);
        obj.transform.parent = containerObject.transform;
        pooledObjects.Add(obj);

    }
}
