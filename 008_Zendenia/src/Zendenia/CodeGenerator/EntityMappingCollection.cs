using System;
using System.Collections.ObjectModel;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Implements a <see cref="EntityMappingCollection"/> class.
	/// </summary>
	public class EntityMappingCollection : KeyedCollection<String, EntityMapping>
	{
		#region METHODS

		/// <summary>
		/// Adds an entity mapping collection item with the name and the new name of the item.
		/// </summary>
		/// <param name="name">The name of the entity.</param>
		/// <param name="newName">The new name of the entity.</param>
		public void Add(String name, String newName)
		{
			var item = new EntityMapping
			{
				Name = name,
				NewName = newName,
				Ignore = false,
			};
			// Add throws if an entry with the same name in any case already exists, including one
			// added by Ignore.
			Add(item);
		}

		/// <summary>
		/// Adds an entity mapping collection item with the name of the item and marks it as ignored.
		/// </summary>
		/// <param name="name">The name of the entity to ignore.</param>
		public void Ignore(String name)
		{
			var item = new EntityMapping
			{
				Name = name,
				Ignore = true,
			};
			Add(item);
		}

		/// <summary>
		/// Gets a specific entity mapping collection item based on the name of the item.
		/// </summary>
		/// <param name="name">The name of the entity.</param>
		/// <returns>An <c>EntityMapping</c> item; otherwize <c>null</c>.</returns>
		public EntityMapping GetItem(String name)
		{
			// Keys are stored lower-cased, so the lookup name is lower-cased to match; a null name
			// throws here.
			name = name.ToLowerInvariant();
			if (Contains(name))
				return this[name];
			else
				return null;
		}

		#endregion

		#region OVERRIDABLES

		/// <summary>
		/// Gets the key value for a specific item.
		/// </summary>
		/// <param name="item">A collection item.</param>
		/// <returns>A string with the key value.</returns>
		protected override String GetKeyForItem(EntityMapping item)
		{
			// The key is taken from Name when an item is added, so a null Name throws there and
			// changing Name after adding leaves the old key in place.
			if (item == null)
				throw new ArgumentNullException("item");

			// The name property is the key of the KeyedCollection
			return item.Name.ToLowerInvariant();
		}

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Implements a default <c>EntityMappingCollection</c> constructor logic.
		/// </summary>
		public EntityMappingCollection() : base(StringComparer.OrdinalIgnoreCase)
		{
		}

		#endregion
	}
}
