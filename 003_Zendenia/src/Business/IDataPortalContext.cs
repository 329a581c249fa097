/*
 * Contract for the object that carries one data portal request and its outcome. It holds the
 * target resource and action, criteria parameters, and sort and relation providers. It also holds
 * the result item or list with a total row count, an exception, retry counters and pending tasks.
 */
using Zendenia.Data;
using Zendenia.Net;
using Zendenia.Security;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Zendenia.Business
{
	public interface IDataPortalContext : ICriteria
	{
		#region Public Properties

		string Resource { get; }
		string ResourceItemId { get; }
		string Action { get; }
		ISaveContext SaveContext { get; }
		/// <summary>
		/// Result, the result values, TotalRowCount and Exception are settable, so the operation
		/// can store its outcome in the context it was given.
		/// </summary>
		DataPortalResult Result { get; set; }
		object ResultValueItem { get; set; }
		System.Collections.IEnumerable ResultValueList { get; set; }
		IDataRowProvider ResultValueListProvider { get; set; }
		long? TotalRowCount { get; set; }
		bool Retry { get; }
		long RetryCount { get; }
		/// <summary>
		/// Of the three retry values, only MaxRetryCount can be set through this interface.
		/// </summary>
		long MaxRetryCount { get; set; }
		bool ResultValueIsNewObject { get; }
		bool CopyOnSave { get; set; }
		AcceptChangesSettings AcceptChangesSettings { get; }

		/// <summary>
		/// Additional information that is used to identify different save detail handling used in custom strategies.
		/// </summary>
		string StrategyContext { get; set; }
		Exception Exception { get; set; }
		System.Collections.ObjectModel.Collection<System.Threading.Tasks.Task> Tasks { get; }
		object TaskContext { get; set; }
		ResourceItemCollection AffectedResources { get; }
		IDataRowContextProvider ResourceItem { get; }
		IEnumerable<IDataRowContextProvider> ResourceItems { get; }

		ObjectParameterCollection ObjectParameters { get; }
		ISortItemsProvider SortItemsProvider { get; }
		IRelationItemsProvider RelationItemsProvider { get; }

		#endregion

		#region Public Methods

		/// <summary>
		/// copyResult chooses whether the result values are carried into the copy.
		/// </summary>
		IDataPortalContext Copy(bool copyResult);
		Task DoTaskAsync();
		Task DoTaskAsync(bool throwException);
		/// <summary>
		/// Each row-state query has two overloads, one for the context itself and one for a given
		/// provider. Each returns a nullable value, so callers must handle null.
		/// </summary>
		DataRowState? GetDataRowState();
		DataRowState? GetDataRowState(IDataRowContextProvider provider);
		DataRowState? GetDataRowStateResolved();
		DataRowState? GetDataRowStateResolved(IDataRowContextProvider provider);
		IDataRowProvider GetResultValueListProviderResolved();
		void InitializeAffectedResources(IEnumerable<ResourceItem> items);
		bool DoRetry();
		bool? DataRowStateIsDeleted();
		bool? DataRowStateIsDeleted(IDataRowContextProvider provider);
		bool? DataRowStateIsDirty();
		bool? DataRowStateIsDirty(IDataRowContextProvider provider);
		bool? DataRowStateIsSelfDirty();
		bool? DataRowStateIsSelfDirty(IDataRowContextProvider provider);
		bool? DataRowStateIsNew();
		bool? DataRowStateIsNew(IDataRowContextProvider provider);
		bool? DataRowStateIsUnchanged();
		bool? DataRowStateIsUnchanged(IDataRowContextProvider provider);

		#endregion
	}
}
