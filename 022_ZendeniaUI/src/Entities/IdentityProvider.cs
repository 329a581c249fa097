using Zendenia.UI.Dialogs;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents an identity provider.
	/// </summary>
	/// <remarks>
	/// The IdentityProvider class represents an identity provider.
	/// </remarks>
	public class IdentityProvider : BusinessBase
	{
		/// <summary>
		/// Gets or sets the key.
		/// </summary>
		/// <value>The key.</value>
		/// <remarks>
		/// The Key property gets or sets the key.
		/// </remarks>
		public string Key { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		/// <remarks>
		/// The Name property gets or sets the name.
		/// </remarks>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the identity provider dialog manager.
		/// </summary>
		/// <value
		/// The identity provider dialog manager.</value
		/// <remarks>
		/// The DialogManager property gets or sets the identity provider dialog manager.
		/// </remarks>
		public IIdentityProviderDialogManager DialogManager { get; set; }
	}
}
