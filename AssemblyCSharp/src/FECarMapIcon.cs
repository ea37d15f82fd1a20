/*
 * Draws one marker on the small map. A cart gets an icon labelled with its guild name, in red for
 * other guilds and green for the player's own; the NPC types get a figure labelled from a language
 * key. CreateSubviews builds the image and label and then calls SetPosition, which can be called
 * again later to move the marker.
 */
using UnityEngine;
using AssemblyCSharp;

public class FECarMapIcon : MonoBehaviour
{
    private UIAtlasSimpleBg image;
    private UILabel label;

    public void CreateSubviews(FECarInfoVO vo, Vector2 originPosition, FECarMapIconType type = FECarMapIconType.CAR)
    {
        string str = "";
        string atlasIconName = "icon_factionExpressCar";
        // Carts use a 30 by 27 image and NPC markers a 40 by 60 one; any type other than CAR and
        // NPC_1 falls into the last branch.
        if (type == FECarMapIconType.CAR)
        {
            if (vo.name != PlayerData.getInstance().data.factionVo.name)
            {
                str = "[FF0000]" + vo.name + "[-]";
            }
            else
            {
                str = "[279A38]" + vo.name + "[-]";
            }
            image = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("mapicon", atlasIconName, "uiatlas"), 0, 0, 30, 27, 0);
        }
        else if (type == FECarMapIconType.NPC_1)
        {
            str = "[279A38]" + LanUtil.getValue(102423) + "[-]";
            atlasIconName = "player";
            image = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("mapicon", atlasIconName, "uiatlas"), 0, 0, 40, 60, 0);
        }
        else
        {
            str = "[279A38]" + LanUtil.getValue(102424) + "[-]";
            atlasIconName = "player";
            image = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("mapicon", atlasIconName, "uiatlas"), 0, 0, 40, 60, 0);
        }

        image.name = vo.id.ToString();
        image.setDepth(2);

        label = UICreate.createLabel(gameObject, str, 0, 0, 100, 30, 20);
        label.name = "NameLabel_" + vo.id;
        label.pivot = UIWidget.Pivot.Center;
        label.depth = 3;
        // The label sits 20 above a cart's center and 40 above an NPC's, to clear the taller
        // image.
        if (type == FECarMapIconType.CAR)
            label.transform.localPosition = new Vector3(0, 20, 0);
        else
            label.transform.localPosition = new Vector3(0, 40, 0);
        SetPosition(vo, originPosition);
    }

    public void DestroySubviews()
    {
        if (image != null)
        {
            image.Clean();
            image = null;
        }
        label = null;
    }

    public void SetPosition(FECarInfoVO vo, Vector2 originPosition)
    {

        // The world point is converted to small-map space relative to originPosition, raised by
        // half of image.h, and truncated to whole pixels at z -2. image must already exist, so
        // CreateSubviews has to run first.
        Vector2 point = WorldMapUtil.getSmallMapPointByWorldPoint(new Vector2(vo.x, vo.y), originPosition, 30401);      
        point.y += (image.h / 2);

        gameObject.transform.localPosition = new Vector3((int)point.x, (int)point.y, -2);
    }
}
