/*
 * Row context contract with a settable key, a read-only storage key and four read-only state
 * flags. SetDataRowContext takes a nullable state, and its second overload also takes a row key.
 */
namespace Zendenia.Data
{
	public interface IDataRowContextProvider
	{
		#region Public Properties

		string DataRowContextKey { get; set; }
		string DataRowContextStorageKey { get; }
		bool DataRowStateIsDeleted { get; }
		bool DataRowStateIsDirty { get; }
		bool DataRowStateIsSelfDirty { get; }
		bool DataRowStateIsNew { get; }

		#endregion

		#region Public Methods

		void SetDataRowContext(IDataRowContextProvider item, DataRowState? dataRowState);

		void SetDataRowContext(IDataRowContextProvider item, DataRowState? dataRowState, string dataRowKey);

		#endregion
	}
}
