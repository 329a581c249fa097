using System;
using System.Collections.Generic;
using System.Linq;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of service data item rows.
	/// </summary>
	public class ServiceDataRowCollectionItem<TEntity> :
		IDataRowProvider<TEntity>
		, ITotalRowCount
		, IListContextProvider
		where TEntity : ServiceDataRowBase
	{
		#region Private Fields

		private ServiceDataRowCollection<TEntity> _Items;

		#endregion

		#region Public Methods

		/// <summary>
		/// Adds an object to the end of the collection.
		/// </summary>
		public void Add(TEntity item)
		{
			this.Items.Add(item);
		}
		/// <summary>
		/// Adds the elements of the specified collection to the end of the collection.
		/// </summary>
		public void AddRange(IEnumerable<TEntity> items)
		{
			this.Items.AddRange(items);
		}
		/// <summary>
		/// Removes the first occurrence of a specific object from the collection.
		/// </summary>
		public bool Remove(TEntity item)
		{
			return this.Items.Remove(item);
		}
		/// <summary>
		/// Removes the element at the specified index of the collection.
		/// </summary>
		public void RemoveAt(Int32 index)
		{
			this.Items.RemoveAt(index);
		}
		/// <summary>
		/// Sets the same data row state to all items in the collection.
		/// </summary>
		public void SetDataRowState(DataRowState dataRowState)
		{
			foreach (var dataItem in this.Items)
			{
				// Items without a context get a new one; existing contexts are updated in place so
				// their other state survives.
				if (dataItem.DataRowContext == null)
					dataItem.DataRowContext = new DataRowContext(dataRowState);
				else
					dataItem.DataRowContext.DataRowState = dataRowState;
			}
		}

		#endregion

		#region IDataRowProvider Members

		/// <summary>
		/// Gets the data items.
		/// </summary>
		System.Collections.IEnumerable IDataRowProvider.DataItems
		{
			get { return this.Items; }
		}

		#endregion

		#region IDataRowProvider<TEntity> Members

		/// <summary>
		/// Gets the data items.
		/// </summary>
		IEnumerable<TEntity> IDataRowProvider<TEntity>.DataItems
		{
			get { return this.Items; }
		}

		#endregion

		#region ITotalRowCount Members

		/// <summary>
		/// Gets the number of all available rows for a query.
		/// <para>This property can be used for paging.</para>
		/// </summary>
		long ITotalRowCount.TotalRowCount
		{
			get
			{
				// With no explicit total the count of loaded items is reported, e.g. 25 loaded
				// rows and no total gives 25.
				if (this.TotalRowCount.HasValue)
					return this.TotalRowCount.Value;
				return this.Items.Count;
			}
			set
			{
				this.TotalRowCount = value;
			}
		}

		#endregion

		#region IListContextProvider Members

		/// <summary>
		/// Gets the key values for the deleted items.
		/// </summary>
		ICollection<string> IListContextProvider.DeletedItemKeys
		{
			get { return this.DeletedItemKeys; }
			// The incoming keys are copied into a new list, so later changes to the source do not
			// reach this object; a null value throws.
			set { this.DeletedItemKeys = new List<string>(value); }
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the number of all available rows for a query.
		/// <para>This property can be used for paging.</para>
		/// </summary>
		public long? TotalRowCount
		{
			get
			{
				// Total and deleted keys live on Items, so replacing Items also replaces them.
				return this.Items.TotalRowCount;
			}
			set
			{
				this.Items.TotalRowCount = value;
			}
		}
		/// <summary>
		/// Gets the key values for the deleted items.
		/// </summary>
		public List<string> DeletedItemKeys
		{
			get
			{
				return this.Items.DeletedItemKeys;
			}
			set
			{
				this.Items.DeletedItemKeys = value;
			}
		}
		/// <summary>
		/// Gets or sets the collection of data items.
		/// </summary>
		public ServiceDataRowCollection<TEntity> Items
		{
			get
			{
				// Items is created on first read, so Add, totals and deleted keys never see a null
				// collection.
				if (this._Items == null)
					this._Items = new ServiceDataRowCollection<TEntity>();
				return this._Items;
			}
			set
			{
				this._Items = value;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="ServiceDataRowCollectionItem{TEntity}"/> class.
		/// </summary>
		public ServiceDataRowCollectionItem()
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="ServiceDataRowCollectionItem{TEntity}"/> class.
		/// </summary>
		public ServiceDataRowCollectionItem(IEnumerable<TEntity> items)
		{
			// A null source leaves Items to be created empty on first access.
			if (items == null)
				return;
			this.Items = new ServiceDataRowCollection<TEntity>(items);
		}

		#endregion
	}
}
