/*
 * A check box whose state lives in whether its tick sprite is active; build starts it cleared, and
 * each click flips it and passes the new value to onStateChange.
 */
using System;
using UnityEngine;

/// <summary>
/// A box with a text beside it. A click flips Selected and then calls onStateChange with it.
/// </summary>
public class CheckBox : MonoBehaviour
{
	public Action<bool> onStateChange;
	private UISprite box;
	private UISprite tick;
	private UILabel label;

	internal void build(string text)
	{
		box = UICreate.createUISprite(gameObject, "checkBox");
		tick = UICreate.createUISprite(gameObject, "checkBox_tick");
		label = UICreate.createLabel(gameObject, text, 20, 0);
		gameObject.AddComponent<BoxCollider>().size = new Vector3(30, 30, 0);
		Selected = false;
	}

	public bool Selected
	{
		// There is no separate field: showing or hiding the tick is the selection, so setting
		// Selected from code does not call onStateChange.
		get { return tick.gameObject.activeSelf; }
		set { tick.gameObject.SetActive(value); }
	}

	public void setDepth(int depth)
	{
		box.depth = depth;
		tick.depth = label.depth = depth + 1;
	}

	public void setLabelColor(Color color)
	{
		label.color = color;
	}

	public void setText(string text)
	{
		label.text = text;
	}

	private void OnClick()
	{
		Selected = !Selected;
		if (onStateChange != null)
			onStateChange(Selected);
	}
}
