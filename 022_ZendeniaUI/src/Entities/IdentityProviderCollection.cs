/*
 * Keeps IdentityProvider entries, each pairing a key and a name with an optional dialog manager,
 * and unloads all of those dialog managers in one call.
 */
using Zendenia.UI.Dialogs;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a collection of identity providers.
	/// </summary>
	/// <remarks>
	/// The IdentityProviderCollection class represents a collection of identity providers.
	/// </remarks>
	public class IdentityProviderCollection : BusinessBaseCollection<IdentityProvider>
	{
		/// <summary>
		/// Adds an item to the IdentityProviderCollection.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="name">The name.</param>
		/// <param name="dialogManager">An identity provider dialog manager.</param>
		/// <returns>IdentityProvider</returns>
		/// <remarks>
		/// The Add method adds an item to the IdentityProviderCollection.
		/// </remarks>
		public IdentityProvider Add(string key, string name, IIdentityProviderDialogManager dialogManager)
		{
			// Key and name are stored as given; nothing checks for an existing key before the item
			// is appended.
			var fItem = new IdentityProvider()
			{
				Key = key,
				Name = name,
				DialogManager = dialogManager
			};
			Add(fItem);
			return fItem;
		}

		/// <summary>
		/// Unloads the identity providers.
		/// </summary>
		/// <remarks>
		/// The Unload method unloads the identity providers.
		/// </remarks>
		public void Unload()
		{
			// Only the dialog managers are unloaded; the entries stay in the collection, and
			// providers without a dialog manager are skipped.
			foreach (var fItem in this)
			{
				if (fItem.DialogManager != null)
					fItem.DialogManager.Unload();
			}
		}
	}
}
