/*
 * Small NGUI widgets, most built by a UICreate factory that calls their build and then set up
 * through their setters. ProgressBar recomputes its bar width whenever size, max or value change;
 * TextArea trims its input when read; UIAtlasSimpleBg and SimpleBg start loads whose callbacks run
 * later and only then set the sprite or call back.
 */
using System.Text;
using UnityEngine;

/// <summary>A bar filled to value out of max, with a text over it.</summary>
public class ProgressBar : MonoBehaviour
{
	private UISprite bg;
	private UISprite bar;
	private UILabel label;
	private int max = 100;
	private int value;

	internal void build()
	{
		bg = UICreate.createUISprite(gameObject, "ProgressBarBg");
		bar = UICreate.createUISprite(gameObject, "ProgressBar");
		label = UICreate.createLabel(gameObject, "");
		label.pivot = UIWidget.Pivot.Center;
	}

	public string styleName
	{
		set { bar.spriteName = value; }
	}

	public void setSize(int w, int h)
	{
		bg.SetDimensions(w, h);
		// Only the bar's height is set here; its width is recomputed from the new background width
		// in show.
		bar.height = h;
		show();
	}

	public void setLocation(float x, float y)
	{
		transform.localPosition = new Vector3(x, y);
	}

	public void setMax(int max)
	{
		this.max = max;
		show();
	}

	public void setValue(int value)
	{
		this.value = value;
		show();
	}

	public void setText(string text)
	{
		label.text = text;
	}

	private void show()
	{
		// The fill is bg.width * min(value, max) / max in integers, multiplied first to keep
		// precision: width 200, value 30, max 120 gives 50, value 150 is capped to 200, and a max
		// of zero or below gives 0.
		bar.width = max > 0 ? bg.width * System.Math.Min(value, max) / max : 0;
	}
}

/// <summary>A clipped area: what goes into content scrolls. onComplete runs once it is built.</summary>
public class ScrollContainer : MonoBehaviour
{
	public bool dragable;
	public GameObject content;
	public UIEventListener.VoidDelegate onComplete;
	private UIPanel panel;

	internal void build()
	{
		panel = gameObject.AddComponent<UIPanel>();
		content = UICreate.createGameObject(gameObject);
		content.name = "content";
	}

	private void Start()
	{
		// Start runs before the object's first frame, so an onComplete assigned right after
		// createScrollContainer returns is still called, once.
		if (onComplete != null)
			onComplete(gameObject);
	}

	public void setLocation(float x, float y, float z)
	{
		transform.localPosition = new Vector3(x, y, z);
	}

	public void setSize(int w, int h)
	{
	}

	public void setDepth(int depth)
	{
		panel.depth = depth;
	}
}

/// <summary>A text input over several lines; getText gives at most maxChars characters and maxBytes UTF-8 bytes.</summary>
public class TextArea : MonoBehaviour
{
	public int maxChars;
	public int maxBytes;
	public UILabel label;
	public UIInput uiInput;

	internal void build(int w, int h)
	{
		label = gameObject.AddComponent<UILabel>();
		label.SetDimensions(w, h);
		uiInput = gameObject.AddComponent<UIInput>();
		uiInput.label = label;
		gameObject.AddComponent<BoxCollider>().size = new Vector3(w, h, 0);
	}

	public string Value
	{
		set { uiInput.value = value; }
	}

	public void SetoverflowMethod(UILabel.Overflow overflow)
	{
		label.overflowMethod = overflow;
	}

	public void setDepth(int depth)
	{
		label.depth = depth;
	}

	public string getText()
	{
		string text = uiInput.value;
		// A limit of zero or below is off; characters are cut first.
		if (maxChars > 0 && text.Length > maxChars)
			text = text.Substring(0, maxChars);
		// Then one character is dropped at a time until the UTF-8 size fits: with maxBytes 5, two
		// three-byte characters (6 bytes) drop to one (3 bytes).
		while (maxBytes > 0 && Encoding.UTF8.GetByteCount(text) > maxBytes)
			text = text.Substring(0, text.Length - 1);
		return text;
	}

	public void setText(string text)
	{
		uiInput.value = text;
	}
}

/// <summary>The VIP badge of a VIP type.</summary>
public class VIPSprite : MonoBehaviour
{
	private UISprite sprite;

	internal void build(int w, int h)
	{
		sprite = UICreate.createUISprite(gameObject, "vip");
		sprite.SetDimensions(w, h);
	}

	public void setDepth(int depth)
	{
		sprite.depth = depth;
	}

	public void SetType(int vipType)
	{
		// The sprite name is "vip" plus the type, e.g. type 3 shows "vip3".
		sprite.spriteName = "vip" + vipType;
	}
}

/// <summary>An icon with a text under it, set into the main screen; a click runs onClick.</summary>
public class CustomInlayButton : MonoBehaviour
{
	public UIEventListener.VoidDelegate onClick;
	private UISprite icon;
	private UILabel label;

	internal void build(string iconName, string maskName, int w, int h)
	{
		icon = UICreate.createUISprite(gameObject, iconName);
		icon.SetDimensions(w, h);
		// The mask sprite covers the same w by h area as the icon.
		UICreate.createUISprite(gameObject, maskName).SetDimensions(w, h);
		// The label is centred on the icon's lower edge, h / 2 below its centre.
		label = UICreate.createLabel(gameObject, "", 0, -h / 2);
		label.pivot = UIWidget.Pivot.Center;
		gameObject.AddComponent<BoxCollider>().size = new Vector3(w, h, 0);
	}

	public int depth
	{
		set
		{
			icon.depth = value;
			label.depth = value + 1;
		}
	}

	public void setText(string text)
	{
		label.text = text;
	}

	private void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}
}

/// <summary>A sprite from a module's atlas, named by its Url; the atlas loads a frame later.</summary>
public class UIAtlasSimpleBg : UISprite
{
	private string url;

	public string Url
	{
		get { return url; }
		set
		{
			url = value;
			// The atlas is the path before the last slash and the sprite name the part after, e.g.
			// "ui/bag/item01" loads "ui/bag" and shows "item01"; the value must contain a slash.
			string atlasUrl = value.Substring(0, value.LastIndexOf('/'));
			LoadManager.getInstance().load(atlasUrl, param =>
			{
				// If Url was set again before this load finished, the stale result is ignored, so
				// the latest Url wins.
				if (url == value)
					spriteName = value.Substring(value.LastIndexOf('/') + 1);
			});
		}
	}

	public int w
	{
		get { return width; }
	}

	public int h
	{
		get { return height; }
	}

	public void Clean()
	{
		Destroy(gameObject);
	}

	public void setDepth(int depth)
	{
		this.depth = depth;
	}

	public void setSize(int w, int h)
	{
		SetDimensions(w, h);
	}

	public void setLocation(float x, float y, float z)
	{
		transform.localPosition = new Vector3(x, y, z);
	}

	public void SetLocScale(float x, float y, float z)
	{
		transform.localScale = new Vector3(x, y, z);
	}
}

/// <summary>An image loaded from its url a frame later; loadOverFun runs once it is there.</summary>
public class SimpleBg : UIWidget
{
	public System.Action<string> loadOverFun;
	private string url;

	internal void load(string url)
	{
		this.url = url;
		LoadManager.getInstance().load(url, param =>
		{
			if (loadOverFun != null)
				loadOverFun(url);
		});
	}

	public void setLocation(float x, float y, float z)
	{
		transform.localPosition = new Vector3(x, y, z);
	}

	public void Unload()
	{
		// Frees the resource of the url last passed to load.
		LoadManager.getInstance().RemoveResourceNow(url);
	}
}
