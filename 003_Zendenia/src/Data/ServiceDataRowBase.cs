namespace Zendenia.Data
{
	/// <summary>
	/// Base of the service layer data rows: the row state and key travel with the row in its
	/// DataRowContext.
	/// </summary>
	public abstract class ServiceDataRowBase : IDataRowContextProvider
	{
		#region Public Properties

		/// <summary>
		/// Null reads as an unchanged row without a key.
		/// </summary>
		public DataRowContext DataRowContext { get; set; }

		#endregion

		#region Protected Properties

		/// <summary>
		/// Whether the row or anything it holds has unsaved changes; by default the row's own
		/// state. Rows with children override it.
		/// </summary>
		protected virtual bool IsDirty
		{
			get { return this.DataRowStateIsSelfDirty; }
		}

		#endregion

		#region IDataRowContextProvider Members

		public string DataRowContextKey
		{
			get { return this.DataRowContext != null ? this.DataRowContext.Key : null; }
			set
			{
				if (this.DataRowContext == null)
					this.DataRowContext = new DataRowContext();
				this.DataRowContext.Key = value;
			}
		}
		public string DataRowContextStorageKey
		{
			get { return this.DataRowContextKey; }
		}
		public bool DataRowStateIsDeleted
		{
			get { return this.DataRowContext != null && this.DataRowContext.DataRowState == DataRowState.Deleted; }
		}
		public bool DataRowStateIsDirty
		{
			get { return this.IsDirty; }
		}
		public bool DataRowStateIsSelfDirty
		{
			get { return this.DataRowContext != null && this.DataRowContext.DataRowState != DataRowState.Unchanged; }
		}
		public bool DataRowStateIsNew
		{
			get { return this.DataRowContext != null && this.DataRowContext.DataRowState == DataRowState.Added; }
		}

		/// <summary>
		/// Takes the key of the item (keeps the own key without an item) and the given state, or
		/// the item's state when none is given.
		/// </summary>
		public void SetDataRowContext(IDataRowContextProvider item, DataRowState? dataRowState)
		{
			this.SetDataRowContext(item, dataRowState, item != null ? item.DataRowContextKey : this.DataRowContextKey);
		}
		public void SetDataRowContext(IDataRowContextProvider item, DataRowState? dataRowState, string dataRowKey)
		{
			if (dataRowState == null && item != null)
				dataRowState = DataRowContextManager.GetDataRowState(item);
			if (this.DataRowContext == null)
				this.DataRowContext = new DataRowContext();
			if (dataRowState != null)
				this.DataRowContext.DataRowState = dataRowState.Value;
			this.DataRowContext.Key = dataRowKey;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="ServiceDataRowBase"/> class.
		/// </summary>
		protected ServiceDataRowBase()
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="ServiceDataRowBase"/> class; a null state
		/// leaves the row without a context.
		/// </summary>
		protected ServiceDataRowBase(DataRowState? dataRowState)
		{
			if (dataRowState != null)
				this.DataRowContext = new DataRowContext(dataRowState.Value);
		}

		#endregion
	}
}
