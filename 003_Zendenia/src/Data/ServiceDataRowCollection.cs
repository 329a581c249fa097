using System.Collections.Generic;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of service layer data rows that also carries the total row count
	/// of the query and the keys of the rows removed from it.
	/// </summary>
	public class ServiceDataRowCollection<TEntity> : SimpleServiceDataRowCollection<TEntity>, ITotalRowCount, IListContextProvider
	{
		#region Private Fields

		private List<string> _DeletedItemKeys;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the number of all available rows for a query; null when unknown.
		/// </summary>
		public long? TotalRowCount { get; set; }
		/// <summary>
		/// Gets the key values for the deleted items; created on first read.
		/// </summary>
		public List<string> DeletedItemKeys
		{
			get
			{
				if (this._DeletedItemKeys == null)
					this._DeletedItemKeys = new List<string>();
				return this._DeletedItemKeys;
			}
			set
			{
				this._DeletedItemKeys = value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Adds the items to the end of the collection. A null collection is ignored.
		/// </summary>
		public void AddRange(IEnumerable<TEntity> items)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				this.Add(item);
			}
		}

		#endregion

		#region ITotalRowCount Members

		/// <summary>
		/// Without a known total the count of loaded items is reported.
		/// </summary>
		long ITotalRowCount.TotalRowCount
		{
			get { return this.TotalRowCount ?? this.Count; }
			set { this.TotalRowCount = value; }
		}

		#endregion

		#region IListContextProvider Members

		ICollection<string> IListContextProvider.DeletedItemKeys
		{
			get { return this.DeletedItemKeys; }
			set { this.DeletedItemKeys = new List<string>(value); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="ServiceDataRowCollection{TEntity}"/> class.
		/// </summary>
		public ServiceDataRowCollection()
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="ServiceDataRowCollection{TEntity}"/> class;
		/// a null source gives an empty collection.
		/// </summary>
		public ServiceDataRowCollection(IEnumerable<TEntity> items) : base(items)
		{
		}

		#endregion
	}
}
