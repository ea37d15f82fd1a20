using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A client started by GameMain, as the host starts it, against an in-process server stand-in
/// that answers from the test's own replies table.
/// </summary>
public sealed class Game : IDisposable
{
	public readonly GameServer Server;
	private bool synced;

	public Game(string replies = "{}")
	{
		Server = new GameServer(replies);
		Server.Start();
		File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "setting.json"), "{\"host\": \"" + IPAddress.Loopback + "\", \"port\": " + Server.Port + "}");
		Host.Start();
		Assert.True(Host.Until(() => Received("10100001")));
		Sync();
	}

	/// <summary>Whether an active label on the screen shows exactly that text.</summary>
	public static bool Shown(string text)
	{
		return Host.Screen().Contains(": " + text + "\n");
	}

	public bool Received(string request)
	{
		return Requests().Contains(request);
	}

	/// <summary>The requests the server has received so far.</summary>
	public string[] Requests()
	{
		lock (Server.Received)
			return Server.Received.ToArray();
	}

	/// <summary>
	/// Waits until the client has handled everything the server sent before now, and the server
	/// everything the client sent: a marker request goes out, and its reply comes back, in order.
	/// </summary>
	public void Sync()
	{
		synced = false;
		MsgUtil.addEventListener("59999999", data => synced = true);
		ConnectionManager.getConnection("default").sendMsg(new BaseCmd(19999999));
		Assert.True(Host.Until(() => synced && Received("19999999")));
	}

	public void Dispose()
	{
		Server.Stop();
		Loop.Reset();
	}
}

/// <summary>Records the notifications of the given names.</summary>
public class Recorder : Mediator
{
	public readonly List<object> Bodies = new List<object>();
	private readonly string[] names;

	public Recorder(params string[] names) : base("Recorder" + string.Join(",", names), null)
	{
		this.names = names;
		AppFacade.getInstance().RegisterMediator(this);
	}

	public override IList<string> ListNotificationInterests()
	{
		return names;
	}

	public override void HandleNotification(INotification notification)
	{
		Bodies.Add(notification.Body);
	}
}
