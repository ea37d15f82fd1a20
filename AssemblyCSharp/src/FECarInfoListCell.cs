/*
 * Renders one row of the guild ranking list: rank, guild name and resource points on a 540 by 40
 * clickable baseboard. The list hands row data to setData(object), which stores it and fills the
 * labels a tenth of a second later through Invoke. The player's own guild is drawn in green and
 * every other row in white. Clicking a row records that guild and asks for cart positions, so
 * FECarProxy can walk the player to it.
 */
using UnityEngine;
using AssemblyCSharp;

class FECarInfoListCell : DragListCell
{

    private FECarInfoListVO infovo;
    private object data;
    private UISprite boadSprite;
    
    private UILabel rankLabel;
    private UILabel nameLabel;
    private UILabel pointLabel;

    public FECarInfoListCell():base()
    {

    }

    protected override void createChildren()
    {
        base.createChildren();

        boadSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard13", 80+100, 18);
        boadSprite.SetDimensions(540f, 40f);

        boadSprite.name = "boadSprite";
        // The collider matches the baseboard's size so that the whole row receives OnClick.
        gameObject.AddComponent<BoxCollider>().size = new Vector3(540, 40, 0);

        rankLabel = UICreate.createLabel(gameObject, "", 0, 0);
        rankLabel.transform.localPosition = new Vector3(-64, 19, 0);
        rankLabel.name = "hangLabel";
        rankLabel.depth = 2;
        
        nameLabel = UICreate.createLabel(gameObject, "", 0, 0);
        nameLabel.name = "nameLabel";
        nameLabel.depth = 2;
        nameLabel.transform.localPosition = new Vector3(125, 19, 0);
        
        pointLabel = UICreate.createLabel(gameObject, "", 0, 0);
        pointLabel.depth = 2;
        pointLabel.name = "pointLabel";
        pointLabel.transform.localPosition = new Vector3(322, 19, 0);
    }

    protected override void setData(object v)
    {
        data = v;
        // Invoke finds the method by name, so it runs the parameterless private setData below and
        // reads whatever data holds when it fires.
        Invoke("setData", .1f);
    }

    private void setData()
    {
        infovo = data as FECarInfoListVO;

        // Rows are matched to the player's guild by name only.
        if (infovo.item_name == PlayerData.getInstance().data.factionVo.name)
        {
            rankLabel.color = pointLabel.color = nameLabel.color = Color.green;
        }
        else
        {
            rankLabel.color = pointLabel.color = nameLabel.color = Color.white;
        }

        rankLabel.text = "" + infovo.item_rank;
        nameLabel.text = infovo.item_name;
        pointLabel.text = "" + infovo.item_resource;
        
    }

    /// <summary>
    /// Picks the row's guild, so the cart position reply walks the player to that guild's cart.
    /// </summary>
    private void OnClick()
    {
        FactionExpressUtil.ClickRankRoad = true;
        FactionExpressUtil.factionName = (data as FECarInfoListVO).item_name;
        AppFacade.getInstance().SendNotification("s_FECarPositionInfo");
    }
}
