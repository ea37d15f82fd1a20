using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolling list: one cell of the type given to setCell for each item. Dragging past the last
/// item calls autoRefreshNextPageCallBack when isNeedToLoadNextData is set, and past the first
/// calls autoRefreshLastPageCallBack when isNeedToLoadLastData is set.
/// </summary>
public class DragList
{
	public static int Horizontal = 0;
	public static int Vertical = 1;

	public bool isNeedToLoadNextData;
	public bool isNeedToLoadLastData;
	public Action autoRefreshNextPageCallBack;
	public Action autoRefreshLastPageCallBack;

	/// <summary>The items shown, the same object as getTileList.</summary>
	public readonly DragListItems list = new DragListItems();

	private readonly GameObject view;
	private readonly UIPanel panel;
	private readonly float viewHeight;
	private readonly List<DragListCell> cells = new List<DragListCell>();
	private Type cellType;
	private int cellHeight;
	private int cellWidth;
	private int columns;
	private int offsetX;
	private int offsetY;
	private float scroll;
	private bool canDrag = true;

	public DragList(GameObject parent, Vector4 rect, int direction, string name)
	{
		view = UICreate.createGameObject(parent, rect.x, rect.y);
		view.name = name;
		panel = view.AddComponent<UIPanel>();
		view.AddComponent<DragListView>().list = this;
		viewHeight = rect.w;
	}

	public DragListItems getTileList
	{
		get { return list; }
	}

	public int depth
	{
		set { panel.depth = value; }
	}

	public void setCell<T>(int cellH, int cellW, int columnCount, int rowCount, int offX, int offY = 0) where T : DragListCell
	{
		cellType = typeof(T);
		cellHeight = cellH;
		cellWidth = cellW;
		columns = Math.Max(1, columnCount);
		offsetX = offX;
		offsetY = offY;
	}

	public void setLocation(float x, float y, float z = 0)
	{
		view.transform.localPosition = new Vector3(x, y, z);
	}

	/// <summary>The scroll bar, the loading hint and the end arrows are drawn by NGUI: nothing to place here.</summary>
	public void setBarLocation(float x, float y, float z)
	{
	}

	public void setBarVisible(bool visible)
	{
	}

	public void setAutoRefreshPos(int x, int y)
	{
	}

	public void autoShowAndHideEffect(int x, int y)
	{
	}

	public void dragable(bool value)
	{
		canDrag = value;
	}

	public void setListData(List<object> data)
	{
		foreach (DragListCell cell in cells)
			UnityEngine.Object.Destroy(cell.gameObject);
		cells.Clear();
		list.items = data ?? new List<object>();
		scroll = 0;
		addCells();
	}

	public void addNewData(List<object> data)
	{
		list.items.AddRange(data);
		addCells();
	}

	/// <summary>Shows each item again in its cell.</summary>
	public void refresh()
	{
		for (int i = 0; i < cells.Count; i++)
			cells[i].show(list.items[i]);
	}

	public void dispose()
	{
		UnityEngine.Object.Destroy(view);
	}

	private void addCells()
	{
		for (int i = cells.Count; i < list.items.Count; i++)
		{
			GameObject go = UICreate.createGameObject(view);
			go.name = "item" + i;
			DragListCell cell = (DragListCell)go.AddComponent(cellType);
			cells.Add(cell);
			cell.show(list.items[i]);
		}
		layout();
	}

	private void layout()
	{
		for (int i = 0; i < cells.Count; i++)
			cells[i].transform.localPosition = new Vector3(offsetX + i % columns * cellWidth, offsetY - i / columns * cellHeight + scroll, 0);
	}

	internal void drag(float dy)
	{
		if (!canDrag)
			return;
		float end = Math.Max(0, (cells.Count + columns - 1) / columns * cellHeight - viewHeight);
		float to = scroll + dy;
		if (to > end && dy > 0 && isNeedToLoadNextData && autoRefreshNextPageCallBack != null)
			autoRefreshNextPageCallBack();
		else if (to < 0 && dy < 0 && isNeedToLoadLastData && autoRefreshLastPageCallBack != null)
			autoRefreshLastPageCallBack();
		scroll = Math.Max(0, Math.Min(end, to));
		layout();
	}
}

public class DragListItems
{
	public List<object> items = new List<object>();
}

/// <summary>Takes the drags on the list's object.</summary>
public class DragListView : MonoBehaviour
{
	public DragList list;

	private void OnDrag(Vector2 delta)
	{
		list.drag(delta.y);
	}
}

/// <summary>
/// One row of a DragList: createChildren runs once, then setData for each item it shows.
/// </summary>
public class DragListCell : MonoBehaviour
{
	private bool created;

	public DragListCell()
	{
	}

	internal void show(object item)
	{
		if (!created)
		{
			created = true;
			createChildren();
		}
		setData(item);
	}

	protected virtual void createChildren()
	{
	}

	protected virtual void setData(object data)
	{
	}

	public virtual void clean()
	{
	}
}
