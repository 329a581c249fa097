// Stand-in for MvvmCross, written from its callers in this repository: the messenger contract and its subscription token.
using System;

namespace MvvmCross.Plugins.Messenger
{
	/// <summary>
	/// Delivers published messages to the subscribers of their type.
	/// </summary>
	public interface IMvxMessenger
	{
		void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
		MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;
		MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;
		void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage;
	}

	/// <summary>
	/// Stands for one subscription; disposing it ends the subscription.
	/// </summary>
	public sealed class MvxSubscriptionToken : IDisposable
	{
		private Action _Unsubscribe;

		internal MvxSubscriptionToken(Action unsubscribe)
		{
			this._Unsubscribe = unsubscribe;
		}

		public void Dispose()
		{
			var unsubscribe = System.Threading.Interlocked.Exchange(ref this._Unsubscribe, null);
			if (unsubscribe != null)
				unsubscribe();
		}
	}
}
