using System;
using UnityEngine;

/// <summary>Opens windows under the window root and hands out their depths.</summary>
public class PopupUtil
{
	/// <summary>The depth above which popups draw.</summary>
	public static int z = 100;
	private static int depth = z;

	public static int getNewDepth()
	{
		return ++depth;
	}

	/// <summary>A window of that class that is open already stays as it is.</summary>
	public static T open<T>(ModuleParam param) where T : Window
	{
		T[] open = UnityEngine.Object.FindObjectsOfType<T>();
		if (open.Length > 0)
			return open[0];
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.parent = DataUtils.getWindowUIGo.transform;
		T window = go.AddComponent<T>();
		window.param = param;
		window.create();
		return window;
	}

	public static void closeAllWin()
	{
		foreach (Window window in UnityEngine.Object.FindObjectsOfType<Window>())
			window.destroy();
	}
}

/// <summary>Takes back widgets a panel no longer shows.</summary>
public class UIPool
{
	public static void retrunUILabel(UILabel label)
	{
		UnityEngine.Object.Destroy(label ? label.gameObject : null);
	}

	public static void retrunButton(Button button)
	{
		UnityEngine.Object.Destroy(button ? button.gameObject : null);
	}

	public static void retrunUISprite(UISprite sprite)
	{
		UnityEngine.Object.Destroy(sprite ? sprite.gameObject : null);
	}
}

public class MyUISettings
{
	/// <summary>The common atlas of the UI, which the engine loads with the scene.</summary>
	public static UIAtlas atlas;
}

/// <summary>A short notice on the main screen that goes after three seconds.</summary>
public class OperateAlert : MonoBehaviour
{
	private static OperateAlert instance;
	private UILabel label;

	public static OperateAlert getInstance()
	{
		if (instance == null)
		{
			instance = UICreate.create<OperateAlert>(DataUtils.getMainUIGo, 0, 100);
			instance.label = instance.gameObject.AddComponent<UILabel>();
			instance.label.pivot = UIWidget.Pivot.Center;
		}
		return instance;
	}

	public void show(string text)
	{
		label.text = text;
		gameObject.SetActive(true);
		CancelInvoke("hide");
		Invoke("hide", 3);
	}

	private void hide()
	{
		gameObject.SetActive(false);
	}
}

/// <summary>A question with OK and cancel; OK runs the callback. Either closes it.</summary>
public class MyAlert : MonoBehaviour
{
	private static MyAlert instance;
	private UILabel label;
	private Button okButton;
	private Action onOk;

	public static MyAlert getInstance()
	{
		if (instance == null)
		{
			instance = UICreate.create<MyAlert>(DataUtils.getWindowUIGo, 0, 0);
			instance.gameObject.AddComponent<UIPanel>().depth = PopupUtil.getNewDepth();
			UICreate.createUISprite(instance.gameObject, "defaultBaseboard2").SetDimensions(400, 220);
			instance.label = UICreate.createLabel(instance.gameObject, "", -180, 40, 360, 90);
			instance.okButton = UICreate.createButton(instance.gameObject, "确定", -80, -60, 120, 50);
			instance.okButton.name = "okButton";
			instance.okButton.onClick = instance.onOkClick;
			Button cancel = UICreate.createButton(instance.gameObject, "取消", 80, -60, 120, 50);
			cancel.name = "cancelButton";
			cancel.onClick = go => instance.gameObject.SetActive(false);
		}
		return instance;
	}

	/// <summary>okText, where given, is written on the OK button.</summary>
	public void showWindow(string text, Action onOk, string okText = "", object data = null)
	{
		label.text = text;
		okButton.setText(okText != "" ? okText : "确定");
		this.onOk = onOk;
		gameObject.SetActive(true);
	}

	private void onOkClick(GameObject go)
	{
		gameObject.SetActive(false);
		if (onOk != null)
			onOk();
	}
}

/// <summary>A window that shows a text, such as the rules of an activity.</summary>
public class IntroduceWindow : Window
{
	private string text;
	private UILabel label;

	public static IntroduceWindow getInstance(string text, int type = 0)
	{
		IntroduceWindow window = PopupUtil.open<IntroduceWindow>(null);
		window.text = text;
		window.gameObject.SetActive(false);
		return window;
	}

	public void show()
	{
		gameObject.SetActive(true);
		if (label != null)
			label.text = text;
	}

	protected override void OnStart()
	{
		setSize(500, 360);
		label = UICreate.createLabel(content, text, 30, -40, 440, 280);
		label.name = "text";
	}
}

/// <summary>The main screen's corners that other parts put their icons and panels in.</summary>
public class MainPanel
{
	public static GameObject topRight;
}

public class MainWinUtil
{
	/// <summary>An icon named id in the parent, at x, y.</summary>
	public static CustomInlayButton getInlayIcon(GameObject parent, string id, string iconName, string maskName, string text, int w, int h, int x, int y)
	{
		CustomInlayButton icon = UICreate.create<CustomInlayButton>(parent, x, y);
		icon.name = id;
		icon.build(iconName, maskName, w, h);
		icon.setText(text);
		return icon;
	}
}
