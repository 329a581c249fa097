using Zendenia.Data;

namespace Zendenia.UI.Entities
{
	/// <summary>Row-state steps shared by the Copy, Import and AcceptChanges methods of the entities.</summary>
	internal static class EntityManager
	{
		#region Methods

		/// <summary>Makes a changed row unchanged; a deleted row stays deleted. Does nothing when the settings ask for no row context.</summary>
		public static void AcceptItemChanges(IDataRowContextProvider item, AcceptChangesSettings acceptChangesSettings)
		{
			if (item == null || acceptChangesSettings.DataRowContextOption == DataRowContextOption.None)
				return;
			item.SetDataRowContext(null, item.DataRowStateIsDeleted ? DataRowState.Deleted : DataRowState.Unchanged);
		}

		/// <summary>Gives an imported row the state and key of its source when the settings include the row context, else the state they name.</summary>
		public static void AfterImportItem(IDataRowContextProvider destination, IDataRowContextProvider source, CopySettings copySettings)
		{
			if (copySettings.IncludeDataRowContext)
				destination.SetDataRowContext(source, copySettings.DataRowState);
			else if (copySettings.DataRowState != null)
				destination.SetDataRowContext(null, copySettings.DataRowState);
		}

		#endregion
	}
}
