using System.Collections.Generic;
using System.Linq;

namespace Zendenia.Data
{
	/// <summary>
	/// Provides a mechanism for retrieving a collection of state aware items.
	/// </summary>
	public class DataRowProvider<TEntity> : IDataRowProvider, IDataRowProvider<TEntity>
	{
		#region FIELDS

		/// <summary>
		/// Stays null until Items is first read, or when the constructor is given a null
		/// collection.
		/// </summary>
		private List<TEntity> _Items;

		#endregion
		#region PUBLIC PROPERTIES

		/// <summary>
		/// Gets or sets the data items.
		/// </summary>
		public List<TEntity> Items
		{
			get
			{
				// Lazily creates the list so callers and the interface views never see null, even
				// after a derived class sets Items to null.
				if (_Items == null)
					_Items = new List<TEntity>();
				return _Items;
			}
			protected set
			{
				_Items = value;
			}
		}
		#endregion
		#region PUBLIC METHODS

		/// <summary>
		/// Adds an object to the end of the list.
		/// </summary>
		/// <param name="item">The object to be added to the end of the list.</param>
		public void Add(TEntity item)
		{
			Items.Add(item);
		}
		/// <summary>
		/// Adds the elements of the specified collection to the end of the list.
		/// </summary>
		/// <param name="items">The collection whose elements should be added to the end of the list.</param>
		public void AddRange(IEnumerable<TEntity> items)
		{
			Items.AddRange(items);
		}
		/// <summary>
		/// Removes the first occurrence of a specific object from the list.
		/// </summary>
		/// <param name="item">The object to remove from the list.</param>
		/// <returns>true if item is successfully removed; otherwise, false. This method also returns false if item was not found in the list.</returns>
		public bool Remove(TEntity item)
		{
			return Items.Remove(item);
		}
		/// <summary>
		/// Removes the specified object from the list.
		/// </summary>
		/// <param name="index">The zero-based index of the item to remove.</param>
		public void RemoveAt(int index)
		{
			Items.RemoveAt(index);
		}
		#endregion
		#region INTERFACE IDataRowProvider

		/// <summary>
		/// Both interface views return the live list, not a copy, so changes made through Add or
		/// Remove show up in them at once.
		/// </summary>
		IEnumerable<TEntity> IDataRowProvider<TEntity>.DataItems => Items;

		System.Collections.IEnumerable IDataRowProvider.DataItems => Items;

		#endregion
		#region CONSTRUCTORS

		/// <summary>
		/// Initializes a new instance of the DataRowProvider class.
		/// </summary>
		public DataRowProvider()
		{
		}
		/// <summary>
		/// Initializes a new instance of the DataRowProvider class.
		/// </summary>
		/// <param name="items">A collection of items.</param>
		public DataRowProvider(IEnumerable<TEntity> items)
		{
			// A null collection leaves the list to be created lazily, giving an empty provider
			// instead of an exception.
			if (items == null)
				return;
			// Copies the elements, so later changes to the source collection do not affect this
			// provider.
			this.Items = new List<TEntity>(items);
		}
		#endregion
	}
}
