/*
 * Every widget goes through create, which makes a child GameObject on the parent's layer at a
 * local position and adds the component; createWidget then renames it, and most factories call the
 * widget's build so it has its children before being returned. The label helpers differ only in
 * colour or markup over createLabel.
 */
using UnityEngine;

/// <summary>
/// Builds the game's widgets under a parent, each on its own GameObject at the given position.
/// </summary>
public class UICreate
{
	public static T create<T>(GameObject parent, float x, float y, float z = 0) where T : Component
	{
		GameObject go = createGameObject(parent, x, y, z);
		go.name = typeof(T).Name;
		return go.AddComponent<T>();
	}

	public static GameObject createGameObject(GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject("GameObject");
		// Copying the parent's layer keeps the child drawn and hit by the same camera as its
		// parent.
		go.layer = parent.layer;
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	private static T createWidget<T>(GameObject parent, string name, float x, float y) where T : Component
	{
		T widget = create<T>(parent, x, y);
		// Renames the GameObject, replacing the type name create gave it.
		widget.name = name;
		return widget;
	}

	public static Button createButton(GameObject parent, string text, int x, int y, int w, int h, int fontSize = 0)
	{
		Button button = createWidget<Button>(parent, "Button", x, y);
		// A font size of zero or below falls back to 20.
		button.build(text, w, h, fontSize > 0 ? fontSize : 20);
		return button;
	}

	/// <summary>A sprite of the common atlas, or of the one given; with onClick it takes clicks.</summary>
	public static UISprite createUISprite(GameObject parent, string spriteName, float x = 0, float y = 0, UIEventListener.VoidDelegate onClick = null, UIAtlas atlas = null)
	{
		UISprite sprite = createWidget<UISprite>(parent, spriteName, x, y);
		sprite.spriteName = spriteName;
		// With no atlas given, the common atlas in MyUISettings is used.
		sprite.atlas = atlas ?? MyUISettings.atlas;
		if (onClick != null)
			UIEventListener.Get(sprite.gameObject).onClick = onClick;
		return sprite;
	}

	public static UIAtlasSimpleBg createUIAtlasSimpleBg(GameObject parent, string url, float x = 0, float y = 0, int w = 0, int h = 0, float z = 0)
	{
		UIAtlasSimpleBg sprite = create<UIAtlasSimpleBg>(parent, x, y, z);
		// The object is named after the last path part, e.g. "ui/shop/icon" gives "icon"; a url
		// without a slash keeps its whole text.
		sprite.name = url.Substring(url.LastIndexOf('/') + 1);
		// The size is set only when w is positive; h alone is ignored.
		if (w > 0)
			sprite.setSize(w, h);
		sprite.Url = url;
		return sprite;
	}

	public static SimpleBg createSimpleBg(GameObject parent, string url, int x, int y)
	{
		SimpleBg image = createWidget<SimpleBg>(parent, "SimpleBg", x, y);
		// load starts fetching at once; a loadOverFun set after this call still runs, since it is
		// read when loading ends.
		image.load(url);
		return image;
	}

	public static UILabel createLabel(GameObject parent, string text, int x = 0, int y = 0, int w = 100, int h = 30, int fontSize = 20)
	{
		UILabel label = createWidget<UILabel>(parent, "Label", x, y);
		label.text = text;
		// A left pivot makes x the left edge of the text, vertically centred on y.
		label.pivot = UIWidget.Pivot.Left;
		label.SetDimensions(w, h);
		label.fontSize = fontSize;
		return label;
	}

	public static UILabel createNormalLabel(GameObject parent, string text, int x, int y, int w = 100, int h = 30, int fontSize = 20)
	{
		return createLabel(parent, text, x, y, w, h, fontSize);
	}

	private static UILabel colored(UILabel label, Color color)
	{
		label.color = color;
		return label;
	}

	public static UILabel createYellowLabel(GameObject parent, string text, int x, int y, int w, int h, int fontSize = 20)
	{
		return colored(createLabel(parent, text, x, y, w, h, fontSize), new Color(1f, 0.85f, 0.45f));
	}

	public static UILabel createYellowLabel1(GameObject parent, string text, int x, int y, int w, int h, int fontSize)
	{
		return colored(createLabel(parent, text, x, y, w, h, fontSize), new Color(0.95f, 0.75f, 0.3f));
	}

	public static UILabel createColorLabel(GameObject parent, string text, int x, int y, int w, int h)
	{
		return colored(createLabel(parent, text, x, y, w, h), new Color(0.23f, 0.15f, 0.05f));
	}

	public static UILabel createBlackLabel(GameObject parent, string text, int x, int y, int w, int h, int fontSize)
	{
		return colored(createLabel(parent, text, x, y, w, h, fontSize), new Color(0.1f, 0.1f, 0.1f));
	}

	/// <summary>An underlined link text that takes clicks.</summary>
	public static UILabel createHyLabel(GameObject parent, string text, int x, int y, UIEventListener.VoidDelegate onClick)
	{
		// [u] and [/u] are NGUI markup that underline the text; the handler replaces any earlier
		// one on the label.
		UILabel label = createLabel(parent, "[u]" + text + "[/u]", x, y);
		UIEventListener.Get(label.gameObject).onClick = onClick;
		return label;
	}

	public static CheckBox createCheckBox(GameObject parent, string text, int x, int y)
	{
		CheckBox box = createWidget<CheckBox>(parent, "CheckBox", x, y);
		box.build(text);
		return box;
	}

	public static TabbedPane createTabbedPane(GameObject parent)
	{
		TabbedPane pane = createWidget<TabbedPane>(parent, "TabbedPane", 0, 0);
		// build makes the background, tab row and content holder that appendTab needs.
		pane.build();
		return pane;
	}

	public static ProgressBar createProgressBar(GameObject parent)
	{
		ProgressBar bar = createWidget<ProgressBar>(parent, "ProgressBar", 0, 0);
		bar.build();
		return bar;
	}

	public static ScrollContainer createScrollContainer(GameObject parent)
	{
		ScrollContainer container = createWidget<ScrollContainer>(parent, "ScrollContainer", 0, 0);
		container.build();
		return container;
	}

	public static TextArea createArea(GameObject parent, int x, int y, int w, int h)
	{
		TextArea area = createWidget<TextArea>(parent, "TextArea", x, y);
		area.build(w, h);
		return area;
	}

	public static VIPSprite CreateVIPSprite(GameObject parent, int vipType, int x, int y, int w, int h)
	{
		VIPSprite vip = createWidget<VIPSprite>(parent, "VIPSprite", x, y);
		vip.build(w, h);
		// SetType must follow build, which creates the sprite it renames.
		vip.SetType(vipType);
		return vip;
	}
}
