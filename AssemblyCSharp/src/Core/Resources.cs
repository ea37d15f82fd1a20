using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Texts of the game's language, from Resources/language.json; an int id and its string name the
/// same entry.
/// </summary>
public class LanUtil
{
	private static Dictionary<string, object> texts;

	public static string getValue(int id)
	{
		return getValue(id.ToString());
	}

	public static string getValue(string id)
	{
		if (texts == null)
			texts = JsonUtil.load("language.json");
		object text;
		return texts.TryGetValue(id, out text) ? (string)text : id;
	}

	/// <summary>The client has one language, whose labels need no change.</summary>
	public static void ChangeToLabel(UILabel label, GameObject go)
	{
	}

	public static string StringProfile(string[] parts)
	{
		return string.Concat(parts);
	}
}

/// <summary>
/// Paths of resources under Resources/: a module's atlas is ModelPath(module, "uiatlas"), and a
/// sprite in it is that path and the sprite's name.
/// </summary>
public class UrlManager
{
	public static string ModelPath(string name, string kind)
	{
		return kind + "/" + name + ".unity3d";
	}

	public static string ModuleAtlasPath(string module, string name, string kind = "uiatlas")
	{
		return ModelPath(module, kind) + "/" + name;
	}

	public static string GetImagesPath(string name)
	{
		return "images/" + name;
	}
}

public class LoadParam
{
	public AssetBundle assetbundle;
	public string url;
	public string customParam;
}

/// <summary>
/// Loads the resource files a frame after they are asked for and hands them to the callback;
/// each stays cached by its url until it is removed. A missing file is logged and not handed on.
/// </summary>
public class LoadManager
{
	private static LoadManager instance;
	private readonly Dictionary<string, AssetBundle> loaded = new Dictionary<string, AssetBundle>();

	public static LoadManager getInstance()
	{
		if (instance == null)
			instance = new LoadManager();
		return instance;
	}

	public void LoadSceneUnity3d(string url, Action<LoadParam> onComplete, object onProgress, object onError, string customParam, int priority)
	{
		load(url, onComplete, customParam);
	}

	internal void load(string url, Action<LoadParam> onComplete, string customParam = null)
	{
		FrameTimerManager.getTimer("default").add(0, 1, () =>
		{
			AssetBundle bundle;
			if (!loaded.TryGetValue(url, out bundle))
			{
				if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", url)))
				{
					Debug.Log("missing resource " + url);
					return;
				}
				loaded[url] = bundle = new AssetBundle { name = url };
			}
			onComplete(new LoadParam { assetbundle = bundle, url = url, customParam = customParam });
		});
	}

	public void removeResource(string url)
	{
		RemoveResourceNow(url);
	}

	public void RemoveResourceNow(string url)
	{
		loaded.Remove(url);
	}
}

/// <summary>JSON configs from Resources/config/, by name.</summary>
public class ConfigManager
{
	private static ConfigManager instance;
	private readonly Dictionary<string, Dictionary<string, object>> configs = new Dictionary<string, Dictionary<string, object>>();

	public static ConfigManager getInstance()
	{
		if (instance == null)
			instance = new ConfigManager();
		return instance;
	}

	public Dictionary<string, object> getMiniJson(string name)
	{
		Dictionary<string, object> config;
		if (!configs.TryGetValue(name, out config))
			configs[name] = config = JsonUtil.load("config/" + name + ".json");
		return config;
	}
}

/// <summary>The activities by id.</summary>
public class ActivityConfig
{
	public static Dictionary<string, object> getConfig()
	{
		return ConfigManager.getInstance().getMiniJson("activity");
	}
}
