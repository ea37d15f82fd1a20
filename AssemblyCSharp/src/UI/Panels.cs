using UnityEngine;

/// <summary>A window's main panel: OnStart builds it, setData fills it.</summary>
public class BasePanel : MonoBehaviour
{
	private void Start()
	{
		OnStart();
	}

	protected virtual void OnStart()
	{
	}

	public virtual void setData(object data)
	{
	}
}

/// <summary>A tab of the guild window: createChildren builds it when it first shows.</summary>
public class FactionBasePanel : MonoBehaviour, ITabbed
{
	protected bool isInitOver;

	private void Start()
	{
		createChildren();
	}

	protected virtual void createChildren()
	{
	}

	public virtual void init()
	{
	}

	public virtual void dispose()
	{
	}

	public bool isCreated()
	{
		return isInitOver;
	}

	public virtual string getTitle()
	{
		return "";
	}

	public virtual string getEnglishTitle()
	{
		return GetType().Name;
	}

	public virtual void clean()
	{
	}
}
