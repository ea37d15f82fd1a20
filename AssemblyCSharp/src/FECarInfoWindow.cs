/*
 * Shows the guild cart ranking: a horizontally dragged, paged list of FECarInfoListCell rows, a
 * countdown or schedule label, and buttons to locate the guild's cart or open an explanation.
 * OnStart sizes the window, builds the UI, which sends the first s_FERankInfo request for page 1,
 * and registers FECarInfoMediator; the replies come back through setData. setData seeds or extends
 * the list, then either starts a countdown driven by onLeftTime or, when no time remains, lists
 * the activity's configured start and end times. destroy stops the timer, unregisters the mediator
 * and restores the hall salary display.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

class FECarInfoWindow : Window
{
    SimpleBg titleBg;
    UISprite modelBg;
    UISprite bgSprite;
    
    UILabel timeLal;
    UILabel titleLal;
    UISprite boadSprite;
    DragList dragList;
    Button findButton;
    Button txtButton;
    protected override void OnStart()
    {
        bg.spriteName = "defaultBaseboard0";

        this.updateReaderQ(3400);
        this.setSize(776, 484);
        initUI();

        AppFacade.getInstance().RegisterMediator(new FECarInfoMediator(this));
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
    }

    protected void initUI()
    {
        UISprite titlesp = UICreate.createUISprite(this.gameObject, "firstTipTitleBg", 388, -42, null, null);
        titlesp.SetDimensions(416, 36);
        titlesp.depth = 1;

        titleBg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("faction/FECarTitle.png"), 388, -37);
        // setLocation overrides the coordinates passed to createSimpleBg and shifts the image 18
        // to the right.
        titleBg.setLocation(388+18, -37, 0);
        titleBg.depth = 2;

        bgSprite = UICreate.createUISprite(content, "defaultBaseboard10", 388, -214);
        bgSprite.SetDimensions(724, 396);
        bgSprite.name = "BgSprite";

        
        modelBg = UICreate.createUISprite(content, "defaultBaseboard6", 576-122, -228);
        modelBg.depth = 1;
        modelBg.SetDimensions(580, 342);
        modelBg.name = "ModelBg";

        timeLal = UICreate.createLabel(content, "");
        timeLal.transform.localPosition = new Vector3(30, -95, 0);
        timeLal.depth = 2;
        timeLal.name = "TimeLal";
        timeLal.effectStyle = UILabel.Effect.None;
        timeLal.fontSize = 24;

        UISprite titleSp = UICreate.createUISprite(content, "titleBg1", 454, -36);
        titleSp.SetDimensions(560, 36);
        titleSp.depth = 2;
        titleLal = UICreate.createLabel(content, LanUtil.getValue("102430"));
        titleLal.transform.localPosition = new Vector3(200, -36, 0);
        titleLal.depth = 3;
        titleLal.name = "TitleLabel";
        titleLal.text = LanUtil.getValue(102430);

        dragList = new DragList(content, new Vector4(172, -106, 544, 299), DragList.Horizontal, "dragList");
        dragList.setCell<FECarInfoListCell>(47, 535, 1, 1, 173,16);
        
        dragList.setLocation(172 + 97, -106-10, -1);
        dragList.setBarVisible(false);
        dragList.depth = PopupUtil.getNewDepth();
        dragList.isNeedToLoadNextData = true;
        dragList.autoRefreshNextPageCallBack = newDataCallBack;

        findButton = UICreate.createButton(content, LanUtil.getValue(102427), 96, -257, 120, 60, 24);
        findButton.onClick = findButtonClick;

        txtButton = UICreate.createButton(content, LanUtil.getValue(102202), 96, -342, 120, 60, 24);
        txtButton.onClick = txtButtonClick;

        // Page 1 of the ranking is requested here, and the salary display stays hidden while the
        // window is open; destroy shows it again.
        AppFacade.getInstance().SendNotification("s_FERankInfo",1);
        if (HallPanel.instance != null) HallPanel.instance.ShowSalary(false);
    }
    private void findButtonClick(GameObject obj)
    {
        AppFacade.getInstance().SendNotification("s_FECarPositionInfo");
    }

    private void txtButtonClick(GameObject obj)
    {
        IntroduceWindow.getInstance(LanUtil.getValue("102429")).show();
    }

    private void newDataCallBack()
    {
        // Once the last known page has been loaded, an alert is shown instead of a request; for
        // example, currPage 3 with allPage 3 stops here.
        if (FactionExpressUtil.currPage >= FactionExpressUtil.allPage)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100382"));
            return;
        }

        AppFacade.getInstance().SendNotification("s_FERankInfo", FactionExpressUtil.CalcPageNum(1));
    }
    int left_time = 0;
    Dictionary<string, object> config;
    Dictionary<string, object> currConfig;
    List<object> startTime;
    List<object> endTime;
    public void setData(Hashtable data)
    {
        // An empty list means this reply is the first page, so it becomes the whole list data;
        // later pages are appended with addNewData.
        if (dragList.getTileList.items.Count == 0)
        {
            dragList.setListData(data["rank_set"] as List<object>);
        }
        else
        {
            dragList.addNewData(data["rank_set"] as List<object>);
        }
        // left_time must be stored in the table as a boxed int, or this cast throws.
        left_time = (int)data["left_time"];
        if (left_time > 0)
        {
            timeLal.text = string.Format(LanUtil.getValue(102425), TimeTransform.getInstance().transSeconds5(left_time));
            // A later page's reply restarts the countdown instead of running a second one beside it.
            FrameTimerManager.getTimer("default").remove(onLeftTime);
            FrameTimerManager.getTimer("default").add(1, 0, onLeftTime);
        }
        else
        {
            // With no time left, the label becomes a header followed by one line per configured
            // time window.
            timeLal.text = LanUtil.getValue(102431);
            config = ActivityConfig.getConfig();
            currConfig = JsonUtil.getMiniObject(config, "100000020") as Dictionary<string, object>;
            startTime = JsonUtil.getMiniObject(currConfig, "start_time") as List<object>;
            endTime = JsonUtil.getMiniObject(currConfig, "end_time") as List<object>;
            // startTime and endTime are parallel lists of pairs read by the paths i.0 and i.1, and
            // entry i adds one line of the form start0:start1-end0:end1, with each second item
            // passed through secondFill. The loop runs to startTime.Count, so endTime needs at
            // least as many entries.
            for (int i = 0; i < startTime.Count; i++)
            {
                timeLal.text += JsonUtil.getInt(startTime, i + ".0") + ":" + TimeTransform.getInstance().secondFill(JsonUtil.getInt(startTime, i + ".1"))
                    + "-" + JsonUtil.getInt(endTime, i + ".0") + ":" + TimeTransform.getInstance().secondFill(JsonUtil.getInt(endTime, i + ".1"))+"\n";
            }
        }
    }

    /// <summary>
    /// Only counts down the displayed text, and stops at zero.
    /// </summary>
    private void onLeftTime()
    {
        left_time--;
        timeLal.text = string.Format(LanUtil.getValue(102425),TimeTransform.getInstance().transSeconds5(left_time));
        if (left_time <= 0) FrameTimerManager.getTimer("default").remove(onLeftTime);
    }

    public override void destroy()
    {
        if (titleBg != null)
        {
            titleBg.Unload();
            titleBg = null;
        }
        // Removing the countdown here keeps the shared default timer from calling into a destroyed
        // window.
        FrameTimerManager.getTimer("default").remove(onLeftTime);
        // The literal string matches FECarInfoMediator.NAME.
        AppFacade.getInstance().RemoveMediator("FECarInfoMediator");
        if (HallPanel.instance != null) HallPanel.instance.ShowSalary(true);
        base.destroy();
    }
}
