namespace Zendenia.Data
{
	/// <summary>
	/// Represents the settings of a save operation: the save mode, and parameters that travel
	/// with it.
	/// </summary>
	public class SaveSettings : CriteriaBase
	{
		#region Public Properties

		public SaveMode Mode { get; set; }

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Gets the state a row is saved with under the settings; null settings save rows as they
		/// are. Deleted rows stay deleted in every mode.
		/// </summary>
		public static DataRowState GetDataRowState(SaveSettings settings, DataRowState dataRowState)
		{
			return GetDataRowState(settings != null ? settings.Mode : SaveMode.Default, dataRowState);
		}
		/// <summary>
		/// Only ForceAddForAllKeepKey keeps the keys of rows that are forced to be added.
		/// </summary>
		public static bool GetKeepKey(SaveSettings settings)
		{
			return settings != null && settings.Mode == SaveMode.ForceAddForAllKeepKey;
		}
		/// <summary>
		/// Gets the operation that saves the item: AddItems, UpdateItems or DeleteItems after the
		/// mode is applied to the item's state, or null when there is nothing to save.
		/// </summary>
		public static string GetOperationResolved(SaveMode mode, IDataRowContextProvider item)
		{
			switch (GetDataRowState(mode, GetDataRowState(item)))
			{
				case DataRowState.Added:
					return "AddItems";
				case DataRowState.Modified:
					return "UpdateItems";
				case DataRowState.Deleted:
					return "DeleteItems";
			}
			return null;
		}
		/// <summary>
		/// An item is savable when it or anything it holds has changes, or when the mode forces
		/// all rows to be saved. A null item is not savable.
		/// </summary>
		public static bool IsSavable(SaveMode mode, IDataRowContextProvider item)
		{
			if (item == null)
				return false;
			return GetDataRowState(mode, GetDataRowState(item)) != DataRowState.Unchanged;
		}

		#endregion

		#region Private Static Methods

		/// <summary>
		/// An unchanged item whose children have changes counts as modified.
		/// </summary>
		private static DataRowState GetDataRowState(IDataRowContextProvider item)
		{
			var state = DataRowContextManager.GetDataRowState(item);
			if (state == DataRowState.Unchanged && item != null && item.DataRowStateIsDirty)
				return DataRowState.Modified;
			return state;
		}
		/// <summary>
		/// ForceAdd and ForceUpdate change the state of changed rows only; the ForAll modes change
		/// unchanged rows too.
		/// </summary>
		private static DataRowState GetDataRowState(SaveMode mode, DataRowState dataRowState)
		{
			if (dataRowState == DataRowState.Deleted)
				return dataRowState;
			switch (mode)
			{
				case SaveMode.ForceAdd:
					return dataRowState == DataRowState.Unchanged ? dataRowState : DataRowState.Added;
				case SaveMode.ForceAddForAll:
				case SaveMode.ForceAddForAllKeepKey:
					return DataRowState.Added;
				case SaveMode.ForceUpdate:
					return dataRowState == DataRowState.Unchanged ? dataRowState : DataRowState.Modified;
				case SaveMode.ForceUpdateForAll:
					return DataRowState.Modified;
			}
			return dataRowState;
		}

		#endregion
	}
}
