/*
 * Holds one GameObject per tab under content and a button per tab under tabs; appendTab adds both
 * and wires the button to selectedIndex, which shows one panel, hides the rest and calls the shown
 * panel's init.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A panel the tabs of a window implement: init runs each time its tab is shown.
/// </summary>
public interface ITabbed
{
	void init();
	void dispose();
	bool isCreated();
	string getTitle();
	string getEnglishTitle();
}

/// <summary>
/// Tabs over panels: one panel shows at a time, and showing it calls its init.
/// </summary>
public class TabbedPane : MonoBehaviour
{
	public int tabWidth = 120;
	public int tabNormalWidth = 110;
	public int tabGap = 1;
	private readonly List<GameObject> panels = new List<GameObject>();
	private UISprite bg;
	private GameObject tabs;
	private GameObject content;
	private int selected = -1;

	internal void build()
	{
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard1");
		tabs = UICreate.createGameObject(gameObject);
		tabs.name = "tabs";
		content = UICreate.createGameObject(gameObject, 0, -45);
		content.name = "content";
	}

	public int selectedIndex
	{
		get { return selected; }
		set
		{
			selected = value;
			for (int i = 0; i < panels.Count; i++)
				panels[i].SetActive(i == value);
			// init runs on every selection, even of the tab already shown; an index outside the
			// appended tabs throws here, after every panel has been hidden.
			ITabbed panel = panels[value].GetComponent<ITabbed>();
			if (panel != null)
				panel.init();
		}
	}

	public void appendTab<T>() where T : Component
	{
		GameObject go = UICreate.createGameObject(content);
		go.name = typeof(T).Name;
		// Panels start inactive, so a panel that builds itself in Start is built only when its tab
		// is first shown.
		go.SetActive(false);
		ITabbed panel = go.AddComponent<T>() as ITabbed;
		int index = panels.Count;
		panels.Add(go);
		// Tabs are laid left to right: with the defaults the tab at index 2 sits at x = 2 * (120 +
		// 1) = 242.
		Button tab = UICreate.createButton(tabs, panel != null ? panel.getTitle() : go.name, index * (tabWidth + tabGap), 0, tabNormalWidth, 40);
		tab.name = panel != null ? panel.getEnglishTitle() : go.name;
		tab.onClick = delegate { selectedIndex = index; };
	}

	public GameObject getPanelByIndex(int index)
	{
		return panels[index];
	}

	public void setDepth(int depth)
	{
		bg.depth = depth;
	}

	public void setLocation(float x, float y)
	{
		transform.localPosition = new Vector3(x, y);
	}

	public void setSize(int w, int h)
	{
		bg.SetDimensions(w, h);
	}

	public void setBgVisible(bool visible)
	{
		bg.gameObject.SetActive(visible);
	}
}
