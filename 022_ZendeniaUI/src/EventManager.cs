using System;
using System.Collections.Generic;
using System.Linq;

using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace Zendenia.UI
{
	/// <summary>
	/// Manages sending and receiving of MVX (Mobile Frameworks for .NET) messages.
	/// </summary>
	public static class EventManager
	{
		/// <summary>
		/// Defaults to false, so until it is set every publish is dropped and every subscribe
		/// returns null instead of a token.
		/// </summary>
		public static bool IsEnabled { get; set; }

		public static void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
		{
			// When disabled the message is discarded silently; nothing is queued for later
			// delivery.
			if (!IsEnabled)
				return;
			Mvx.Resolve<IMvxMessenger>().Publish(message);
		}

		/// <summary>
		/// Subscribes a delivery action for synchronous and asynchronous delivery of messages of type TMessage.
		/// </summary>
		/// <typeparam name="TMessage">Type of message that this subscriber is interested in receiving</typeparam>
		/// <param name="deliveryAction">Action to take with subscribed message. This parameter is mandatory.</param>
		/// <returns>A MvxSubscriptionToken instance to use later when unsubscribing.</returns>
		public static IDisposable Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
		{
			// Callers must handle a null token, since no subscription exists while disabled.
			if (!IsEnabled)
				return null;
			return Mvx.Resolve<IMvxMessenger>().Subscribe<TMessage>(deliveryAction);
		}

		/// <summary>
		/// Subscribes each action in turn and returns the tokens in parameter order, so they can be
		/// disposed together to end all subscriptions.
		/// </summary>
		public static IEnumerable<IDisposable> Subscribe<TMessage1, TMessage2>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2)
			where TMessage1 : MvxMessage where TMessage2 : MvxMessage
		{
			// Returns null rather than an empty list while disabled, so callers iterating the
			// result must check for null first.
			if (!IsEnabled)
				return null;

			var messager = Mvx.Resolve<IMvxMessenger>();

			// If a later Subscribe call throws, the tokens already created are not returned and
			// cannot be disposed by the caller.
			var token1 = messager.Subscribe<TMessage1>(deliveryAction1);
			var token2 = messager.Subscribe<TMessage2>(deliveryAction2);

			return
				new List<IDisposable>
				{
					token1, token2
				};
		}

		/// <summary>
		/// Same as the two-message overload, with three tokens returned in parameter order.
		/// </summary>
		public static IEnumerable<IDisposable> Subscribe<TMessage1, TMessage2, TMessage3>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2, Action<TMessage3> deliveryAction3)
			where TMessage1 : MvxMessage where TMessage2 : MvxMessage where TMessage3 : MvxMessage
		{
			if (!IsEnabled)
				return null;

			var messager = Mvx.Resolve<IMvxMessenger>();

			var token1 = messager.Subscribe<TMessage1>(deliveryAction1);
			var token2 = messager.Subscribe<TMessage2>(deliveryAction2);
			var token3 = messager.Subscribe<TMessage3>(deliveryAction3);

			return
				new List<IDisposable>
				{
					token1, token2, token3
				};
		}

		/// <summary>
		/// Same as the two-message overload, with four tokens returned in parameter order.
		/// </summary>
		public static IEnumerable<IDisposable> Subscribe<TMessage1, TMessage2, TMessage3, TMessage4>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2, Action<TMessage3> deliveryAction3, Action<TMessage4> deliveryAction4)
			where TMessage1 : MvxMessage where TMessage2 : MvxMessage where TMessage3 : MvxMessage where TMessage4 : MvxMessage
		{
			if (!IsEnabled)
				return null;

			var messager = Mvx.Resolve<IMvxMessenger>();

			var token1 = messager.Subscribe<TMessage1>(deliveryAction1);
			var token2 = messager.Subscribe<TMessage2>(deliveryAction2);
			var token3 = messager.Subscribe<TMessage3>(deliveryAction3);
			var token4 = messager.Subscribe<TMessage4>(deliveryAction4);

			return
				new List<IDisposable>
				{
					token1, token2, token3, token4
				};
		}

		/// <summary>
		/// Subscribes a delivery action for delivery of messages of type TMessage on the main UI thread. 
		/// </summary>
		/// <typeparam name="TMessage">Type of message that this subscriber is interested in receiving</typeparam>
		/// <param name="deliveryAction">Action to take on a UI thread with the received message. This parameter is mandatory.</param>
		/// <returns>A MvxSubscriptionToken instance to use later when unsubscribing.</returns>
		public static IDisposable SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
		{
			if (!IsEnabled)
				return null;
			return Mvx.Resolve<IMvxMessenger>().SubscribeOnMainThread<TMessage>(deliveryAction);
		}

		/// <summary>
		/// Main-thread variant of the two-message overload; each action is delivered on the UI
		/// thread and the tokens come back in parameter order.
		/// </summary>
		public static IEnumerable<IDisposable> SubscribeOnMainThread<TMessage1, TMessage2>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2)
			where TMessage1 : MvxMessage where TMessage2 : MvxMessage
		{
			if (!IsEnabled)
				return null;

			var messager = Mvx.Resolve<IMvxMessenger>();

			var token1 = messager.SubscribeOnMainThread<TMessage1>(deliveryAction1);
			var token2 = messager.SubscribeOnMainThread<TMessage2>(deliveryAction2);

			return
				new List<IDisposable>
				{
					token1, token2
				};
		}

		/// <summary>
		/// Main-thread variant for three message types, with tokens returned in parameter order.
		/// </summary>
		public static IEnumerable<IDisposable> SubscribeOnMainThread<TMessage1, TMessage2, TMessage3>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2, Action<TMessage3> deliveryAction3)
			where TMessage1 : MvxMessage where TMessage2 : MvxMessage where TMessage3 : MvxMessage
		{
			if (!IsEnabled)
				return null;

			var messager = Mvx.Resolve<IMvxMessenger>();

			var token1 = messager.SubscribeOnMainThread<TMessage1>(deliveryAction1);
			var token2 = messager.SubscribeOnMainThread<TMessage2>(deliveryAction2);
			var token3 = messager.SubscribeOnMainThread<TMessage3>(deliveryAction3);

			return
				new List<IDisposable>
				{
					token1, token2, token3
				};
		}

		/// <summary>
		/// Main-thread variant for four message types, with tokens returned in parameter order.
		/// </summary>
		public static IEnumerable<IDisposable> SubscribeOnMainThread<TMessage1, TMessage2, TMessage3, TMessage4>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2, Action<TMessage3> deliveryAction3, Action<TMessage4> deliveryAction4)
			where TMessage1 : MvxMessage where TMessage2 : MvxMessage where TMessage3 : MvxMessage where TMessage4 : MvxMessage
		{
			if (!IsEnabled)
				return null;

			var messager = Mvx.Resolve<IMvxMessenger>();

			var token1 = messager.SubscribeOnMainThread<TMessage1>(deliveryAction1);
			var token2 = messager.SubscribeOnMainThread<TMessage2>(deliveryAction2);
			var token3 = messager.SubscribeOnMainThread<TMessage3>(deliveryAction3);
			var token4 = messager.SubscribeOnMainThread<TMessage4>(deliveryAction4);

			return
				new List<IDisposable>
				{
					token1, token2, token3, token4
				};
		}

		/// <summary>
		/// Unsubscribes a delivery action.
		/// </summary>
		/// <typeparam name="TMessage">Type of message that this unsubscriber is interested in receiving</typeparam>
		/// <param name="subscriptionToken">The token returned from Subscribe</param>
		public static void Unsubscribe<TMessage>(IDisposable subscriptionToken) where TMessage : MvxMessage
		{
			// A token obtained while enabled cannot be unsubscribed through here after the bus is
			// disabled.
			if (!IsEnabled)
				return;
			// Tokens of any other IDisposable type are ignored without error.
			var token = subscriptionToken as MvxSubscriptionToken;
			if (token == null)
				return;
			Mvx.Resolve<IMvxMessenger>().Unsubscribe<TMessage>(token);
		}
	}
}
