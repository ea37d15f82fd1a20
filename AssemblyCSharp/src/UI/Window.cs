using UnityEngine;

/// <summary>
/// A window's frame: a background, a border, a close button and the content its subclass fills.
/// PopupUtil.open builds the frame as it opens the window, then calls OnStart and OnLaterStart, so
/// the window hears what is sent right after it opens; destroy removes the window.
/// </summary>
public class Window : MonoBehaviour
{
	public UISprite bg;
	public UISprite eu;
	public GameObject content;
	public int depth;
	public float z;
	/// <summary>What the menuOpen that opened the window handed to it.</summary>
	public ModuleParam param;
	private UIPanel panel;
	private Button closeButton;

	internal void create()
	{
		panel = gameObject.AddComponent<UIPanel>();
		panel.depth = PopupUtil.getNewDepth();
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard0");
		eu = UICreate.createUISprite(gameObject, "windowBorder");
		content = UICreate.createGameObject(gameObject);
		content.name = "content";
		closeButton = UICreate.createButton(gameObject, "X", 0, 0, 50, 50);
		closeButton.name = "closeButton";
		closeButton.onClick = onClose;
		OnStart();
		OnLaterStart();
	}

	protected virtual void OnStart()
	{
	}

	protected virtual void OnLaterStart()
	{
	}

	public void setSize(int w, int h)
	{
		bg.SetDimensions(w, h);
		eu.SetDimensions(w, h);
		closeButton.setLocation(w, 0, 0);
	}

	public void setBGStyle(string style)
	{
		bg.spriteName = style;
	}

	public void updateReaderQ(int queue)
	{
		panel.renderQueue = UIPanel.RenderQueue.StartAt;
		panel.startingRenderQueue = queue;
	}

	public int getParentDepth()
	{
		return panel.depth;
	}

	/// <summary>The panel the window draws in.</summary>
	public Component getParent()
	{
		return panel;
	}

	protected void onClose(GameObject go)
	{
		destroy();
	}

	public virtual void destroy()
	{
		Destroy(gameObject);
	}
}
