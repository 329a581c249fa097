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
			get { return this.GetDataRowState() != DataRowState.Unchanged; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Takes the key of the item (keeps the own key without an item) and the given state, or
		/// the item's state when none is given.
		/// </summary>
		public void SetDataRowContext(IDataRowContextProvider item, DataRowState? dataRowState)
		{
			this.SetDataRowContext(item, dataRowState, item != null ? item.DataRowContextKey : this.DataRowContext?.Key);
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

		#region IDataRowContextProvider Members

		// Implemented explicitly, so the row's JSON holds the DataRowContext alone and no copies
		// of its state.
		string IDataRowContextProvider.DataRowContextKey
		{
			get { return this.DataRowContext?.Key; }
			set { this.SetDataRowContext(null, null, value); }
		}
		string IDataRowContextProvider.DataRowContextStorageKey
		{
			get { return this.DataRowContext?.Key; }
		}
		bool IDataRowContextProvider.DataRowStateIsDeleted
		{
			get { return this.GetDataRowState() == DataRowState.Deleted; }
		}
		bool IDataRowContextProvider.DataRowStateIsDirty
		{
			get { return this.IsDirty; }
		}
		bool IDataRowContextProvider.DataRowStateIsSelfDirty
		{
			get { return this.GetDataRowState() != DataRowState.Unchanged; }
		}
		bool IDataRowContextProvider.DataRowStateIsNew
		{
			get { return this.GetDataRowState() == DataRowState.Added; }
		}

		#endregion

		#region Private Methods

		private DataRowState GetDataRowState()
		{
			return this.DataRowContext != null ? this.DataRowContext.DataRowState : DataRowState.Unchanged;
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
