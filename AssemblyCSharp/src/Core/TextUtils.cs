using System.Collections.Generic;
using UnityEngine;

/// <summary>Masks the words of Resources/config/filter.json with *.</summary>
public class FilterText
{
	private static FilterText instance;
	private List<object> words;

	public static FilterText GetInstance()
	{
		if (instance == null)
			instance = new FilterText { words = ConfigManager.getInstance().getMiniJson("filter")["words"] as List<object> };
		return instance;
	}

	public string GetFilterStr(string text, int mode)
	{
		foreach (string word in words)
			text = text.Replace(word, new string('*', word.Length));
		return text;
	}
}

/// <summary>Colours and sizes of texts.</summary>
public class FontConfig
{
	public static void changeNumLabel(UILabel label, string text, int fontSize)
	{
		label.text = text;
		label.fontSize = fontSize;
	}

	/// <summary>The text in an NGUI colour tag, e.g. [FFFFFF]text[-].</summary>
	public static string makeColorStr(string text, string color)
	{
		return "[" + color + "]" + text + "[-]";
	}
}

public class EffectUitl
{
	/// <summary>Shaders of a loaded effect are set again for this platform; the stand-in draws nothing, so none are there.</summary>
	public static void resetShader(Transform t)
	{
	}
}

/// <summary>Scales the particles of an effect.</summary>
public class ParticleScaler : MonoBehaviour
{
	public float particleScale = 1f;
}
