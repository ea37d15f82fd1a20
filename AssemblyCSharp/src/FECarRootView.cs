/*
 * Lays out the cart choice panel: a title, three FECarDetailView cards, a tip, a remaining-times
 * label and a confirm button. The cards behave as a single-choice group: each card reports a tick
 * through OnCarViewSelect, which records selectType and syncs every card's checkbox. The confirm
 * button sends s_FEChooseCar with the selected type only when some box is ticked; otherwise it
 * shows an alert.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class FECarRootView : MonoBehaviour
{
    private UISprite titleBg;
    private UILabel titleLabel;
    private Button button;
    private UILabel tipLabel;
    private UILabel leftTimeLabel;
    
    private List<FECarDetailView> carList;
    
    public void CreateSubviews()
    {
        titleBg = UICreate.createUISprite(gameObject, "titleBg7", 5, 236);
        titleBg.SetDimensions(317, 30);
        titleBg.name = "TitleBg";

        titleLabel = UICreate.createLabel(gameObject, LanUtil.getValue(102422));
        titleLabel.name = "TitleLabel";
        titleLabel.pivot = UIWidget.Pivot.Center;
        titleLabel.transform.localPosition = new Vector3(5, 234, 0);
        titleLabel.fontSize = 24;
        titleLabel.depth = NGUITools.CalculateNextDepth(gameObject);
        
        button = UICreate.createButton(gameObject, LanUtil.getValue(102410), 395, -204, 125, 60, 24);
        button.name = "Button";
        button.onClick = OnButtonClick;
        button.setDepth(2);
        
        string str = LanUtil.getValue(102409) + "\n" + LanUtil.getValue(102420);
        tipLabel = UICreate.createNormalLabel(gameObject, str, -453, -187);
        tipLabel.name = "TipLabel";
        tipLabel.SetDimensions(500, 60);
        tipLabel.depth = NGUITools.CalculateNextDepth(gameObject);
        
        // The label shows zero until the server's count arrives through SetLeftTimeText.
        string leftStr = string.Format(LanUtil.getValue(102413), 0);
        leftTimeLabel = UICreate.createNormalLabel(gameObject, leftStr, 163, -206);
        leftTimeLabel.name = "LeftTimeLabel";
        leftTimeLabel.SetDimensions(200, 26);
        leftTimeLabel.depth = NGUITools.CalculateNextDepth(gameObject);
        
        carList = new List<FECarDetailView>();
        CreateCarList();
        // Bronze is preselected, so the panel opens with one card ticked.
        OnCarViewSelect(FactionExpressCarType.Bronze, true);
    }
    public void SetLeftTimeText(int leftTimes)
    {
        leftTimeLabel.text = string.Format(LanUtil.getValue(102413), leftTimes);
    }
    private void OnCarViewSelect(FactionExpressCarType type, bool state)
    {
        selectType = type;
        foreach (FECarDetailView view in carList)
        {
            // With state true, the chosen card is ticked and the others are cleared; with state
            // false the pattern inverts, clearing the chosen card and ticking the other two.
            view.selectBox.Selected = (view.CarType == type ? state : !state);
        }
    }        
    private void OnButtonClick(GameObject obj)
    {
        bool anySelected = false;
        foreach (FECarDetailView view in carList)
        {
            if (view.selectBox.Selected)
            {
                anySelected = true;
            }
        }
        if (anySelected)
        {
            // selectType is sent as its int value, which matches the card index assigned in
            // CreateCarList.
            AppFacade.getInstance().SendNotification("s_FEChooseCar", (int)selectType);
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue(102421));
        }
    }
    private void CreateCarList()
    {
        DestroyCarList();   
        // Cards sit 312 apart, at x -312, 0 and 312, and the loop index doubles as the cart type
        // value 0, 1 or 2.
        for (int i = 0; i < 3; ++i)
        {
            FECarDetailView view = UICreate.create<FECarDetailView>(gameObject, -312 + i * 312, 25);
            view.CreateSubivews();
            view.name = "FECarDetailView_" + i;
            view.CarType = (FactionExpressCarType)i;
            view.OnCarViewSelected = OnCarViewSelect;
            carList.Add(view);
        }
    }

    private void DestroyCarList()
    {
        // Each card's subviews are cleaned, but the list entries themselves remain.
        if (carList == null || carList.Count == 0)
            return;
        for (int i = 0, count = carList.Count; i < count; ++i)
        {
            carList[i].DestroySubviews();
        }
    }
    
    public void DestroySubviews()
    {
        DestroyCarList();
        titleLabel = null;
        tipLabel = null;
        leftTimeLabel = null;
        button = null;
    }

    public FactionExpressCarType selectType;
}
