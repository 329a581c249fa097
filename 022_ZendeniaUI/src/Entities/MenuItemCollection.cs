/*
 * Builds menu entries from strings through three Add overloads that all funnel into the
 * four-argument one, which fills any missing images with null.
 */
using Zendenia.Business;
using Zendenia.Serialization;
using Zendenia.UI.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a collection of menu items.
	/// </summary>
	/// <remarks>
	/// The MenuItemCollection class represents a collection of menu items.
	/// </remarks>
	public class MenuItemCollection : BusinessBaseCollection<MenuItem>
	{
		#region Methods

		/// <summary>
		/// Adds an item to the MenuItemCollection.
		/// </summary>
		/// <param name="id">The identity.</param>
		/// <param name="name">The name.</param>
		/// <remarks>
		/// The Add method adds an item to the MenuItemCollection.
		/// </remarks>
		public void Add(string id, string name)
		{
			// With no images, both image slots receive null, which goes through the MenuItem
			// setters like any other value.
			Add(id, name, null, null);
		}

		/// <summary>
		/// Adds an item to the MenuItemCollection.
		/// </summary>
		/// <param name="id">The identity.</param>
		/// <param name="name">The name.</param>
		/// <param name="image1">The image1.</param>
		/// <remarks>
		/// The Add method adds an item to the MenuItemCollection.
		/// </remarks>
		public void Add(string id, string name, string image1)
		{
			Add(id, name, image1, null);
		}

		/// <summary>
		/// Adds an item to the MenuItemCollection.
		/// </summary>
		/// <param name="id">The identity.</param>
		/// <param name="name">The name.</param>
		/// <param name="image1">The image1.</param>
		/// <param name="image2">The image2.</param>
		/// <remarks>
		/// The Add method adds an item to the MenuItemCollection.
		/// </remarks>
		public void Add(string id, string name, string image1, string image2)
		{
			// The setters run through the initializer, so all four strings are validated. The new
			// item is not returned, and nothing stops two items from having the same Id.
			var fItem = new MenuItem()
			{
				Id = id,
				Name = name,
				Image1 = image1,
				Image2 = image2
			};
			Add(fItem);
		}

		#endregion
	}
}
