// Stand-in for MvvmCross, written from its callers in this repository: the messenger's message base.
namespace MvvmCross.Plugins.Messenger
{
	/// <summary>
	/// Base of every message sent through the messenger.
	/// </summary>
	public abstract class MvxMessage
	{
		protected MvxMessage(object sender)
		{
			this.Sender = sender;
		}

		/// <summary>
		/// Gets the object that sent the message.
		/// </summary>
		public object Sender { get; private set; }
	}
}
