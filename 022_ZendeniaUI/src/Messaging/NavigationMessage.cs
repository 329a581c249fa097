using MvvmCross.Plugins.Messenger;
using Zendenia.UI.Navigation;

namespace Zendenia.UI.Messaging
{
	/// <summary>
	/// Represents a Navigation message.
	/// </summary>
	/// <remarks>
	/// The NavigationMessage class represents a message in the Navigation communication category.
	/// </remarks>
	public class NavigationMessage : MvxMessage
	{
		#region Properties

		/// <summary>
		/// Gets or sets the NavigationEventType.
		/// </summary>
		/// <value>The NavigationEventType.</value
		/// <remarks>
		/// The NavigationEventType property gets or sets the NavigationEventType.
		/// </remarks>
		public NavigationEventType NavigationEventType { get; set; }
		
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the NavigationMessage class with the specified sender.
		/// </summary>
		/// <param name="sender">The sender.</param>
		public NavigationMessage(object sender)
			: base(sender)
		{
		}

		#endregion
	}
}
