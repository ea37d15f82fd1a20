// Stand-in for the NGUI widgets that ship inside the Unity project (global namespace). The widgets
// hold what is set on them (text, colour, depth, pivot, size, sprite, atlas, input value) and draw
// nothing; UIEventListener delivers the clicks that the host sends as OnClick.
using System.Linq;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public float alpha = 1f;

	/// <summary>The nearest rect above this one in the hierarchy.</summary>
	public UIRect parent
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				UIRect r = t.gameObject.GetComponent<UIRect>();
				if (r != null)
					return r;
			}
			return null;
		}
	}
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public int depth;
	public Pivot pivot = Pivot.Center;
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	public void SetDimensions(float w, float h)
	{
		SetDimensions((int)w, (int)h);
	}

	public void SetDimensions(float w, float h, float d)
	{
		SetDimensions((int)w, (int)h);
	}

	public void MakePixelPerfect()
	{
	}
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	public string text = "";
	public int fontSize = 20;
	public Effect effectStyle;
	public Color effectColor;
	public Overflow overflowMethod;
	public bool multiLine = true;
	public int lineWidth;
	public int maxLineCount;
	public int spacingY;
	public bool applyGradient;
	public Color gradientBottom;
	public NGUIText.Alignment alignment;
}

public class UIAtlas : MonoBehaviour
{
}

public class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

	public Type type;
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName = "";
}

public class UISlicedSprite : UISprite
{
}

public class UIPanel : UIRect
{
	public enum RenderQueue { Automatic, StartAt, Explicit }

	public int depth;
	public RenderQueue renderQueue;
	public int startingRenderQueue = 3000;
}

/// <summary>A text input: its label shows the value.</summary>
public class UIInput : MonoBehaviour
{
	public bool isSelected;
	public UILabel label;
	private string text = "";

	public string value
	{
		get { return text; }
		set
		{
			text = value ?? "";
			if (label != null)
				label.text = text;
		}
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}

	private void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}
}

public class UIDragPanelContents : MonoBehaviour
{
}

public class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }
}

public static class NGUITools
{
	/// <summary>One more than the deepest widget under the object.</summary>
	public static int CalculateNextDepth(GameObject go)
	{
		UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
		return widgets.Length == 0 ? 0 : widgets.Max(w => w.depth) + 1;
	}

	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = CalculateNextDepth(go);
		GameObject child = new GameObject(typeof(T).Name);
		child.transform.parent = go.transform;
		child.layer = go.layer;
		T widget = child.AddComponent<T>();
		widget.depth = depth;
		return widget;
	}
}
