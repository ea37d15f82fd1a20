// The host's part. Unity loads the scene with GameMain, runs the frames and turns the player's
// clicks, drags and typing into NGUI events; this does the same on the Unity stand-in, and reads
// the screen back as text. An object is named by its path from the root; where siblings share a
// name, each carries its place among them, e.g. "Button[1]".
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Host
{
	/// <summary>A scene holding only GameMain, started by one frame.</summary>
	public static void Start()
	{
		Loop.Reset();
		new GameObject("GameMain").AddComponent<GameMain>();
		Run(0.05f);
	}

	/// <summary>Frames of 0.05 s for the given game time, leaving the network a moment between them.</summary>
	public static void Run(float seconds)
	{
		for (float t = 0; t < seconds - 0.001f; t += 0.05f)
		{
			Loop.Frame(0.05f);
			Thread.Sleep(2);
		}
	}

	/// <summary>Runs frames until the condition holds; false after five seconds without it.</summary>
	public static bool Until(Func<bool> condition)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!condition())
		{
			if (watch.Elapsed.TotalSeconds > 5)
				return false;
			Run(0.05f);
		}
		return true;
	}

	public static void Click(string path)
	{
		Find(path).SendMessage("OnClick");
	}

	public static void Drag(string path, float dy)
	{
		Find(path).SendMessage("OnDrag", new Vector2(0, dy));
	}

	public static void Type(string path, string text)
	{
		Find(path).GetComponentsInChildren<UIInput>()[0].value = text;
	}

	public static bool Shows(string path)
	{
		return Objects().Any(o => o.Key == path);
	}

	public static GameObject Find(string path)
	{
		GameObject found = Objects().FirstOrDefault(o => o.Key == path).Value;
		if (found == null)
			throw new ArgumentException("nothing on the screen at " + path);
		return found;
	}

	/// <summary>The text of the active label at the path.</summary>
	public static string Label(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	/// <summary>What the screen shows: every active label with its text, every object that takes a click (and whether a check box is ticked) or a drag.</summary>
	public static string Screen()
	{
		StringBuilder text = new StringBuilder();
		foreach (KeyValuePair<string, GameObject> o in Objects())
		{
			UILabel label = o.Value.GetComponent<UILabel>();
			if (label != null && label.enabled && label.text != "")
				text.AppendLine(o.Key + ": " + label.text.Replace("\n", "\\n"));
			if (Takes(o.Value, "OnClick"))
				text.AppendLine(o.Key + " [click]" + (o.Value.GetComponent<CheckBox>()?.Selected == true ? " [ticked]" : ""));
			if (Takes(o.Value, "OnDrag"))
				text.AppendLine(o.Key + " [drag]");
		}
		return text.ToString();
	}

	private static bool Takes(GameObject go, string method)
	{
		return go.GetComponents<MonoBehaviour>().Any(b => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null);
	}

	/// <summary>The active objects by path, parents before children.</summary>
	public static IEnumerable<KeyValuePair<string, GameObject>> Objects()
	{
		GameObject[] roots = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(o => o.transform.parent == null).ToArray();
		return Walk("", roots);
	}

	private static IEnumerable<KeyValuePair<string, GameObject>> Walk(string prefix, GameObject[] siblings)
	{
		foreach (GameObject o in siblings.Where(s => s.activeSelf))
		{
			GameObject[] same = siblings.Where(s => s.name == o.name).ToArray();
			string path = prefix + o.name + (same.Length > 1 ? "[" + Array.IndexOf(same, o) + "]" : "");
			yield return new KeyValuePair<string, GameObject>(path, o);
			GameObject[] children = Enumerable.Range(0, o.transform.childCount).Select(i => o.transform.GetChild(i).gameObject).ToArray();
			foreach (KeyValuePair<string, GameObject> c in Walk(path + "/", children))
				yield return c;
		}
	}
}
