namespace Zendenia.Data
{
	/// <summary>
	/// Provides procedures that read the data row state of items.
	/// </summary>
	public static class DataRowContextManager
	{
		#region Public Static Methods

		/// <summary>
		/// Gets the state of an item. The checks are ordered: a deleted item is Deleted even when
		/// it is new, a new item is Added, a dirty one Modified. An item that holds no row
		/// context, and null, are Unchanged.
		/// </summary>
		public static DataRowState GetDataRowState(object item)
		{
			var provider = item as IDataRowContextProvider;
			if (provider == null)
				return DataRowState.Unchanged;
			if (provider.DataRowStateIsDeleted)
				return DataRowState.Deleted;
			if (provider.DataRowStateIsNew)
				return DataRowState.Added;
			if (provider.DataRowStateIsSelfDirty)
				return DataRowState.Modified;
			return DataRowState.Unchanged;
		}
		/// <summary>
		/// Indicates whether the state of the item is included in the filter, e.g. an Added item
		/// passes Current and Modified but not Unchanged. A null item never passes.
		/// </summary>
		public static bool IsValid(object item, DataRowFilters filter)
		{
			if (item == null)
				return false;
			switch (GetDataRowState(item))
			{
				case DataRowState.Added:
					return filter.HasFlag(DataRowFilters.Added);
				case DataRowState.Modified:
					return filter.HasFlag(DataRowFilters.Updated);
				case DataRowState.Deleted:
					return filter.HasFlag(DataRowFilters.Deleted);
				default:
					return filter.HasFlag(DataRowFilters.Unchanged);
			}
		}

		#endregion
	}
}
