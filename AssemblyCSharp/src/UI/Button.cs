/*
 * Builds a button from a sprite, a centred label and a box collider sized like the sprite; NGUI
 * sends the click to OnClick, which calls onClick only while enable is true.
 */
using UnityEngine;

/// <summary>
/// A sprite with a text on it. A click runs onClick while enable is true.
/// </summary>
public class Button : MonoBehaviour
{
	public UIEventListener.VoidDelegate onClick;
	public bool enable = true;
	private UISprite bg;
	private UILabel label;
	private BoxCollider box;

	internal void build(string text, int w, int h, int fontSize)
	{
		bg = UICreate.createUISprite(gameObject, "button");
		label = UICreate.createLabel(gameObject, text, 0, 0, w, h, fontSize);
		label.pivot = UIWidget.Pivot.Center;
		box = gameObject.AddComponent<BoxCollider>();
		setSize(w, h);
		setDepth(1);
	}

	public int FontSize
	{
		set { label.fontSize = value; }
	}

	public void setText(string text)
	{
		label.text = text;
	}

	public void setDepth(int depth)
	{
		bg.depth = depth;
		// The label sits one depth above the sprite so the text draws over it.
		label.depth = depth + 1;
	}

	public void setSize(int w, int h)
	{
		bg.SetDimensions(w, h);
		// The collider is resized with the sprite so the clickable area matches what is drawn.
		box.size = new Vector3(w, h, 0);
	}

	public void setLocation(float x, float y, float z)
	{
		transform.localPosition = new Vector3(x, y, z);
	}

	public void effectStyle(UILabel.Effect effect, Color color)
	{
		label.effectStyle = effect;
		label.effectColor = color;
	}

	public void setColloderZ(float z)
	{
		box.center = new Vector3(box.center.x, box.center.y, z);
	}

	private void OnClick()
	{
		if (enable && onClick != null)
			onClick(gameObject);
	}
}
