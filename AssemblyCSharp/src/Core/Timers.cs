using System;
using System.Collections.Generic;

/// <summary>Named timers; GameMain runs them once a frame.</summary>
public class FrameTimerManager
{
	private static readonly Dictionary<string, FrameTimer> timers = new Dictionary<string, FrameTimer>();

	public static FrameTimer getTimer(string name)
	{
		FrameTimer timer;
		if (!timers.TryGetValue(name, out timer))
			timers[name] = timer = new FrameTimer();
		return timer;
	}

	/// <summary>A new session starts without the callbacks of an earlier one.</summary>
	public static void clear()
	{
		timers.Clear();
	}

	public static void tick(float seconds)
	{
		foreach (FrameTimer timer in new List<FrameTimer>(timers.Values))
			timer.tick(seconds);
	}
}

/// <summary>Runs callbacks every so many seconds, a number of times, or until removed where that number is 0.</summary>
public class FrameTimer
{
	private class Entry
	{
		public float interval;
		public int count;
		public Action callback;
		public float left;
	}

	private readonly List<Entry> entries = new List<Entry>();

	public void add(float interval, int count, Action callback)
	{
		entries.Add(new Entry { interval = interval, count = count, callback = callback, left = interval });
	}

	public void remove(Action callback)
	{
		entries.RemoveAll(e => e.callback == callback);
	}

	internal void tick(float seconds)
	{
		foreach (Entry e in entries.ToArray())
		{
			for (e.left -= seconds; e.left <= 0 && entries.Contains(e); e.left += Math.Max(e.interval, seconds))
			{
				if (e.count > 0 && --e.count == 0)
					entries.Remove(e);
				e.callback();
			}
		}
	}
}

/// <summary>Times as text.</summary>
public class TimeTransform
{
	private static TimeTransform instance;

	public static TimeTransform getInstance()
	{
		if (instance == null)
			instance = new TimeTransform();
		return instance;
	}

	/// <summary>Seconds as hours:minutes:seconds, e.g. 290 as 00:04:50.</summary>
	public string transSeconds5(int seconds)
	{
		return secondFill(seconds / 3600) + ":" + secondFill(seconds / 60 % 60) + ":" + secondFill(seconds % 60);
	}

	/// <summary>Two digits, e.g. 5 as 05.</summary>
	public string secondFill(int value)
	{
		return value.ToString("00");
	}
}
