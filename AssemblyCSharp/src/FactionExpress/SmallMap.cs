using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>The marker kinds of the small map, as the server names an item's type.</summary>
public enum FECarMapIconType
{
	CAR = 1,
	NPC_1 = 2,
	NPC_2 = 3
}

/// <summary>
/// Map positions: the world map's size (Resources/config/map.json) scaled down to the small map.
/// </summary>
public class WorldMapUtil
{
	/// <summary>The small map's point for a world point; its y grows downward from the origin.</summary>
	public static Vector2 getSmallMapPointByWorldPoint(Vector2 worldPoint, Vector2 origin, int mapId)
	{
		Dictionary<string, object> config = ConfigManager.getInstance().getMiniJson("map");
		float scaleX = (float)JsonUtil.getInt(config, mapId + ".smallWidth") / JsonUtil.getInt(config, mapId + ".width");
		float scaleY = (float)JsonUtil.getInt(config, mapId + ".smallHeight") / JsonUtil.getInt(config, mapId + ".height");
		return new Vector2(origin.x + worldPoint.x * scaleX, origin.y - worldPoint.y * scaleY);
	}
}

/// <summary>
/// The small map of the main screen: it shows the escort cart of each r_FECarPositionInfo, and
/// moves the marker it shows when the cart moves.
/// </summary>
public class SmallMapMediator : Mediator
{
	public const string NAME = "SmallMapMediator";
	/// <summary>The map's top left corner in the small map's own space.</summary>
	private static readonly Vector2 origin = new Vector2(-120, 80);
	private FECarMapIcon icon;

	public SmallMapMediator(GameObject map)
		: base(NAME, map)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "r_FECarPositionInfo" };
	}

	public override void HandleNotification(INotification notification)
	{
		UsData usd = notification.Body as UsData;
		FECarInfoVO vo = new FECarInfoVO { type = usd.kind, id = usd.roleId, name = usd.nickname, x = usd.px, y = usd.py };
		if (icon == null)
		{
			icon = UICreate.create<FECarMapIcon>(ViewComponent as GameObject, 0, 0);
			icon.CreateSubviews(vo, origin, (FECarMapIconType)vo.type);
		}
		else
			icon.SetPosition(vo, origin);
	}
}
