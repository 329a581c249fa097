using System;
using System.Collections.ObjectModel;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Implements a <see cref="NamespaceMappingCollection"/> class.
	/// </summary>
	public class NamespaceMappingCollection : KeyedCollection<String, NamespaceMapping>
	{
		#region METHODS

		/// <summary>
		/// Adds a <c>NamespaceMapping</c> collection item with the namespace and the new namespace of the item.
		/// </summary>
		/// <param name="namespace">The namespace.</param>
		/// <param name="newNamespace">The new namespace.</param>
		public void Add(String @namespace, String newNamespace)
		{
			var item = new NamespaceMapping
			{
				Namespace = @namespace,
				NewNamespace = newNamespace,
				Ignore = false,
			};
			// Add throws if the same namespace in any case is already present, including one added
			// by Ignore.
			Add(item);
		}

		/// <summary>
		/// Adds a <c>NamespaceMapping</c> collection item with the namespace of the item and marks it as ignored.
		/// </summary>
		/// <param name="namespace">The namespace.</param>
		public void Ignore(String @namespace)
		{
			var item = new NamespaceMapping
			{
				Namespace = @namespace,
				Ignore = true,
			};
			Add(item);
		}

		/// <summary>
		/// Gets a specific <c>NamespaceMapping</c> collection item based on the namespace of the item.
		/// </summary>
		/// <param name="namespace">The namespace.</param>
		/// <returns>A <c>NamespaceMapping</c> item; otherwize <c>null</c>.</returns>
		public NamespaceMapping GetItem(String @namespace)
		{
			// Keys are stored lower-cased, so the lookup namespace is lower-cased to match; a null
			// namespace throws here.
			@namespace = @namespace.ToLowerInvariant();
			if (Contains(@namespace))
				return this[@namespace];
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
		protected override String GetKeyForItem(NamespaceMapping item)
		{
			// The key is taken from Namespace when an item is added, so a null Namespace throws
			// there and later edits do not re-key the item.
			if (item == null)
				throw new ArgumentNullException("item");

			// The namespace property is the key of the KeyedCollection
			return item.Namespace.ToLowerInvariant();
		}

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Implements a default <c>NamespaceMappingCollection</c> constructor logic.
		/// </summary>
		public NamespaceMappingCollection() : base(StringComparer.OrdinalIgnoreCase)
		{
		}

		#endregion
	}
}
