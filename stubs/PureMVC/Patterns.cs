// Replacement for the PureMVC framework: the facade and the base classes the game derives from.
using System;
using System.Collections.Generic;
using PureMVC.Core;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class Notification : INotification
	{
		public Notification(string name, object body)
		{
			Name = name;
			Body = body;
		}

		public string Name { get; private set; }
		public object Body { get; private set; }
	}

	/// <summary>
	/// The single facade: the newest one made is Instance. A notification runs its command first,
	/// then reaches every mediator that listed it.
	/// </summary>
	public class Facade : IFacade
	{
		protected static IFacade m_instance;
		private readonly Model model = new Model();
		private readonly View view = new View();
		private readonly Controller controller = new Controller();

		protected Facade()
		{
			m_instance = this;
		}

		/// <summary>
		/// Null until some subclass is constructed; PureMVC's getter would create a Facade itself.
		/// </summary>
		public static IFacade Instance
		{
			get { return m_instance; }
		}

		/// <summary>
		/// No OnRegister is called on the proxy, as PureMVC would.
		/// </summary>
		public void RegisterProxy(IProxy proxy)
		{
			model.proxies[proxy.ProxyName] = proxy;
		}

		public IProxy RetrieveProxy(string proxyName)
		{
			IProxy proxy;
			model.proxies.TryGetValue(proxyName, out proxy);
			return proxy;
		}

		/// <summary>
		/// A second mediator under the same name replaces the first here, where PureMVC ignores it;
		/// no OnRegister is called.
		/// </summary>
		public void RegisterMediator(IMediator mediator)
		{
			view.RegisterMediator(mediator);
		}

		public IMediator RemoveMediator(string mediatorName)
		{
			return view.RemoveMediator(mediatorName);
		}

		public void RegisterCommand(string notificationName, Type commandType)
		{
			controller.commands[notificationName] = commandType;
		}

		public void SendNotification(string notificationName)
		{
			SendNotification(notificationName, null);
		}

		public void SendNotification(string notificationName, object body)
		{
			Notification notification = new Notification(notificationName, body);
			controller.ExecuteCommand(notification);
			view.NotifyObservers(notification);
		}
	}

	public class Notifier : INotifier
	{
		protected IFacade Facade
		{
			get { return PureMVC.Patterns.Facade.Instance; }
		}

		public void SendNotification(string notificationName)
		{
			Facade.SendNotification(notificationName);
		}

		public void SendNotification(string notificationName, object body)
		{
			Facade.SendNotification(notificationName, body);
		}
	}

	public class SimpleCommand : Notifier, ICommand
	{
		public virtual void Execute(INotification notification)
		{
		}
	}

	public class Proxy : Notifier, IProxy
	{
		public const string NAME = "Proxy";

		public Proxy(string proxyName)
		{
			ProxyName = proxyName;
		}

		public string ProxyName { get; private set; }
	}

	public class Mediator : Notifier, IMediator
	{
		public const string NAME = "Mediator";

		public Mediator(string mediatorName, object viewComponent)
		{
			MediatorName = mediatorName;
			ViewComponent = viewComponent;
		}

		public string MediatorName { get; private set; }
		public object ViewComponent { get; private set; }

		public virtual IList<string> ListNotificationInterests()
		{
			return new List<string>();
		}

		public virtual void HandleNotification(INotification notification)
		{
		}
	}
}
