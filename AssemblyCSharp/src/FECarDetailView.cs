/*
 * Builds one selectable card for a cart type: a baseboard, an atlas image, name and level labels,
 * and a checkbox whose text shows the cost. CreateSubivews must run before CarType is assigned,
 * because the CarType setter immediately calls SetData, which writes into the widgets it created.
 * Ticking the checkbox reports the card's CarType to whoever set OnCarViewSelected.
 */
using UnityEngine;
public class FECarDetailView : MonoBehaviour
{
    private UISprite bgSprite;
    private UIAtlasSimpleBg carSprite;
    private UILabel nameLabel;
    private UILabel levelLabel;
    public CheckBox selectBox;
    public void CreateSubivews()
    {
        bgSprite = UICreate.createUISprite(gameObject, "defaultBaseboard3");
        bgSprite.name = "BgSprite";
        bgSprite.SetDimensions(300, 386);
        bgSprite.depth = 5;
        
        carSprite = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionExpress", "greenCar", "uiatlas"), 3, 35);
        carSprite.name = "CarSprite";
        carSprite.depth = 6;
        
        nameLabel = UICreate.createLabel(gameObject, "");
        nameLabel.name = "NameLabel";
        nameLabel.transform.localPosition = new Vector3(-64, -116, 0);
        nameLabel.depth = 6;
        
        levelLabel = UICreate.createLabel(gameObject, "");
        levelLabel.name = "LevelLabel";
        levelLabel.transform.localPosition = new Vector3(-64, -138, 0);
        levelLabel.depth = 6;
        
        selectBox = UICreate.createCheckBox(gameObject, "free use", -80, -168);
        selectBox.name = "SelectBox";
        selectBox.setDepth(6);
        selectBox.setLabelColor(Color.white);
        selectBox.onStateChange = OnSelectBoxClick;
    }
    private void OnSelectBoxClick(bool state)
    {
        // Only a change to ticked is forwarded, and only when a listener is attached; clearing the
        // box reports nothing.
        if (OnCarViewSelected != null && state)
        {
            OnCarViewSelected(CarType, state);
        }
    }
    private void SetData()
    {
        // Every widget is refreshed from the FactionExpressUtil lookups for the current cart type,
        // so each assignment to CarType redraws the whole card.
        carSprite.Url = FactionExpressUtil.SpriteNameWithCarType(CarType);
        nameLabel.text = FactionExpressUtil.TitleNameWithCarType(CarType);
        levelLabel.text = FactionExpressUtil.LevelStringWithCarType(CarType);
        selectBox.setText(FactionExpressUtil.CostStringWithCarType(CarType));
    }
    public void DestroySubviews()
    {
        // Only the atlas image is cleaned here; the labels and checkbox are just dereferenced.
        if (carSprite != null)
        {
            carSprite.Clean();
            carSprite = null;    
        }
        nameLabel = null;
        levelLabel = null;
        selectBox = null;
    }
    private FactionExpressCarType _carType;
    public FactionExpressCarType CarType
    {
        set
        {
            _carType = value;
            SetData();
        }
        get
        {
            return _carType;
        }
    }
    public OnFECarViewSelectEventHandler OnCarViewSelected;
}
