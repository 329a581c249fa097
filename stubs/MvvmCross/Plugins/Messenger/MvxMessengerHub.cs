// Stand-in for MvvmCross, written from its callers in this repository: the messenger.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MvvmCross.Plugins.Messenger
{
	/// <summary>
	/// Keeps the subscriptions per message type and delivers each published message to the
	/// subscribers of its type and of its base types, on the publishing thread; a main-thread
	/// subscriber gets it through the synchronization context that was current when it subscribed.
	/// </summary>
	public class MvxMessengerHub : IMvxMessenger
	{
		#region Private Members

		private readonly object _Lock = new object();
		private readonly Dictionary<Type, List<Subscription>> _Subscriptions = new Dictionary<Type, List<Subscription>>();

		private sealed class Subscription
		{
			public Action<MvxMessage> Deliver;
			public SynchronizationContext Context;
			public MvxSubscriptionToken Token;
		}

		#endregion
		#region IMvxMessenger Members

		public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
		{
			Subscription[] subscriptions;
			var messageType = message.GetType();

			lock (this._Lock)
			{
				// Subscribers of the message's base types also get it in this stub, whereas
				// MvvmCross delivers only to subscribers of the exact message type.
				subscriptions = this._Subscriptions.Where(o => o.Key.IsAssignableFrom(messageType)).SelectMany(o => o.Value).ToArray();
			}
			foreach (var subscription in subscriptions)
			{
				if (subscription.Context == null || subscription.Context == SynchronizationContext.Current)
					subscription.Deliver(message);
				else
					subscription.Context.Post(state => subscription.Deliver(message), null);
			}
		}

		public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
		{
			return this.Add(deliveryAction, null);
		}

		public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
		{
			return this.Add(deliveryAction, SynchronizationContext.Current);
		}

		public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage
		{
			subscriptionToken.Dispose();
		}

		#endregion
		#region Private Methods

		private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction, SynchronizationContext context) where TMessage : MvxMessage
		{
			if (deliveryAction == null)
				throw new ArgumentNullException(nameof(deliveryAction));

			// The action is held strongly until its token is disposed, unlike MvvmCross, which by
			// default keeps subscriptions by weak reference.
			var subscription = new Subscription { Deliver = o => deliveryAction((TMessage)o), Context = context };
			subscription.Token = new MvxSubscriptionToken(() => this.Remove(typeof(TMessage), subscription.Token));
			lock (this._Lock)
			{
				List<Subscription> list;
				if (!this._Subscriptions.TryGetValue(typeof(TMessage), out list))
					this._Subscriptions[typeof(TMessage)] = list = new List<Subscription>();
				list.Add(subscription);
			}
			return subscription.Token;
		}

		private void Remove(Type messageType, MvxSubscriptionToken token)
		{
			lock (this._Lock)
			{
				List<Subscription> list;
				if (this._Subscriptions.TryGetValue(messageType, out list))
					list.RemoveAll(o => o.Token == token);
			}
		}

		#endregion
	}
}
