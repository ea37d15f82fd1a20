// Replacement for the PureMVC framework, written from the calls the game makes: its interfaces.
using System;
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	/// <summary>
	/// Unlike PureMVC's INotification, this one has no Type, and Body cannot be set.
	/// </summary>
	public interface INotification
	{
		string Name { get; }
		object Body { get; }
	}

	public interface INotifier
	{
		void SendNotification(string notificationName);
		void SendNotification(string notificationName, object body);
	}

	public interface IProxy
	{
		string ProxyName { get; }
	}

	public interface IMediator
	{
		string MediatorName { get; }
		object ViewComponent { get; }
		IList<string> ListNotificationInterests();
		void HandleNotification(INotification notification);
	}

	public interface ICommand
	{
		void Execute(INotification notification);
	}

	public interface IFacade : INotifier
	{
		void RegisterProxy(IProxy proxy);
		IProxy RetrieveProxy(string proxyName);
		void RegisterMediator(IMediator mediator);
		IMediator RemoveMediator(string mediatorName);
		void RegisterCommand(string notificationName, Type commandType);
	}
}
