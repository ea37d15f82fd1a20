// Replacement for the PureMVC framework: the three registries behind the facade.
using System;
using System.Collections.Generic;
using System.Linq;
using PureMVC.Interfaces;

namespace PureMVC.Core
{
	/// <summary>Proxies by name.</summary>
	public class Model
	{
		public readonly Dictionary<string, IProxy> proxies = new Dictionary<string, IProxy>();
	}

	/// <summary>Mediators by name, each with the notification names it listed when registered.</summary>
	public class View
	{
		private readonly Dictionary<string, IMediator> mediators = new Dictionary<string, IMediator>();
		private readonly Dictionary<string, IList<string>> interests = new Dictionary<string, IList<string>>();

		public void RegisterMediator(IMediator mediator)
		{
			mediators[mediator.MediatorName] = mediator;
			interests[mediator.MediatorName] = mediator.ListNotificationInterests();
		}

		public IMediator RemoveMediator(string mediatorName)
		{
			IMediator mediator;
			mediators.TryGetValue(mediatorName, out mediator);
			mediators.Remove(mediatorName);
			interests.Remove(mediatorName);
			return mediator;
		}

		/// <summary>A mediator removed by an earlier handler of the same notification is skipped.</summary>
		public void NotifyObservers(INotification notification)
		{
			foreach (KeyValuePair<string, IMediator> m in mediators.ToArray())
				if (interests.ContainsKey(m.Key) && mediators[m.Key] == m.Value && interests[m.Key].Contains(notification.Name))
					m.Value.HandleNotification(notification);
		}
	}

	/// <summary>Command types by notification name; each notification runs a new instance.</summary>
	public class Controller
	{
		public readonly Dictionary<string, Type> commands = new Dictionary<string, Type>();

		public void ExecuteCommand(INotification notification)
		{
			Type type;
			if (commands.TryGetValue(notification.Name, out type))
				((ICommand)Activator.CreateInstance(type)).Execute(notification);
		}
	}
}
