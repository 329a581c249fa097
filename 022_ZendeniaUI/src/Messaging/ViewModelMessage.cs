/*
 * An MvvmCross messenger message that carries three strings, Key, Value and Context, from a
 * sender. Create fills them directly. CreateIsBusyMessage builds a busy-state message under a
 * fixed key, with the flag serialized as text in Value and the message and scope packed into
 * Context by BusyContext.Serialize. IsBusyMessage recognizes such messages by comparing Key with
 * that same fixed key, so the key string in both methods must stay identical.
 */
using MvvmCross.Plugins.Messenger;

namespace Zendenia.UI.Messaging
{
	/// <summary>
	/// Represents a ViewModel message.
	/// </summary>
	/// <remarks>
	/// The ViewModelMessage class represents a message in the ViewModel communication category.
	/// </remarks>
	public class ViewModelMessage : MvxMessage
	{
		#region Properties

		/// <summary>
		/// Gets or sets the key.
		/// </summary>
		/// <value>The key.</value>
		/// <remarks>
		/// The Key property gets or sets the key.
		/// </remarks>
		public string Key { get; set; }

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		/// <remarks>
		/// The Value property gets or sets the value.
		/// </remarks>
		public string Value { get; set; }

		/// <summary>
		/// Gets or sets the context.
		/// </summary>
		/// <value>The context.</value
		/// <remarks>
		/// The Context property gets or sets the context.
		/// </remarks>
		public string Context { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Creates the.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		/// <param name="context">The context.</param>
		/// <returns>ViewModelMessage.</returns>
		/// <remarks>
		/// The Create method creates and returns a ViewModelMessage
		/// initialized with the sender, key, value and context.
		/// </remarks>
		public static ViewModelMessage Create(object sender, string key, string value, string context)
		{
			// All three strings are passed through unchanged, including null.
			return new ViewModelMessage(sender) { Key = key, Value = value, Context = context };
		}

		/// <summary>
		/// Creates a busy indicator message.
		/// </summary>
		/// <param name="sender">The sender.</param
		/// <param name="isBusy">True to indicate a busy state.</param>
		/// <param name="message">The message.</param>
		/// <param name="scope">The scope</param>
		/// <returns>ViewModelMessage</returns>
		/// <remarks>
		/// The CreateIsBusyMessage method creates and returns a ViewModelMessage
		/// initialized with the sender, key, value and context.
		/// </remarks>
		public static ViewModelMessage CreateIsBusyMessage(object sender, bool isBusy, string message, string scope)
		{
			// The boolean goes through the serializer manager, so receivers must deserialize Value
			// to read it back, and Context must be read with the matching BusyContext logic.
			return new ViewModelMessage(sender) {
				Key = "__1",
				Value = Zendenia.Serialization.SerializerManager.Current.Serialize(isBusy),
				Context = BusyContext.Serialize(message, scope) };
		}

		/// <summary>
		/// Determines whether the message is a busy indicator message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns>System.Boolean</returns>
		/// <remarks>
		/// The IsBusyMessage method determines whether the message is a busy indicator message.
		/// </remarks>
		public static bool IsBusyMessage(ViewModelMessage message)
		{
			// The key is compared case-insensitively with an ordinal comparison, and the
			// null-conditional keeps a null message from throwing here.
			return Zendenia.Serialization.StringExtension.Equals(message?.Key, "__1", true, System.StringComparison.OrdinalIgnoreCase);
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ViewModelMessage class with the specified sender.
		/// </summary>
		/// <param name="sender">The sender.</param>
		public ViewModelMessage(object sender)
			: base(sender)
		{
		}

		#endregion
	}
}
