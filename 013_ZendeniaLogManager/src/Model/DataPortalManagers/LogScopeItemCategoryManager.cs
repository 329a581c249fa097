/*
 * Sends create, read, count and delete requests for log scope item category records to a data
 * portal and turns the answers into TEntity, TList, int or long results. Every public method
 * follows the same path: a Started hook, a new LogScopeItemCategoryData filled with key values or
 * criteria, one DataMethodAsync call through _dataManager tagged with a method-name string,
 * conversion of the payload through GetReturnValue or GetReturnValues, then a Completed hook. Any
 * exception on that path is logged, passed to the matching Failed hook and rethrown inside a
 * Model.DataPortalException whose message depends on the kind of operation. A few overloads only
 * build criteria and pass them to DeleteAsync or GetItemCountAsync, so their request travels under
 * that method's name.
 */
namespace Zendenia.LogManager.Model.DataPortalManagers
{
	/// <summary>Represents a manager for the LogScopeItemCategory entity class.</summary>
	public partial class LogScopeItemCategoryManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase
		where TEntity : Zendenia.LogManager.Data.ILogScopeItemCategory
		where TList : System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>
	{
		#region Private fields

		/// <summary>
		/// The single gateway for every data portal call in this class: each public method hands it
		/// a method name and a LogScopeItemCategoryData, sometimes with runLocal, and gets back an
		/// int, a long or another LogScopeItemCategoryData. It has to be set before any of these
		/// methods run; if it is null, the call throws a NullReferenceException inside the try
		/// block, and the caller receives that exception wrapped in a DataPortalException.
		/// </summary>
		private IDataPortalManager _dataManager;

		#endregion
		#region Public methods

		/// <summary>Deletes an existing item by primary key.</summary>
		/// <param name="category">The value of the primary key.</param>
		/// <param name="logScopeItemId">The value of the primary key.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<int> DeleteItemByPrimaryKeyAsync(string category, long logScopeItemId)
		{
			// This string goes to DataMethodAsync together with the data object, so changing it
			// changes the request the data layer receives even though the C# method name stays the
			// same.
			const string methodName = "DeleteItemByPrimaryKey";

			// The try block also covers the Started and Completed hooks, so an exception thrown by
			// a hook takes the same log, Failed hook and wrap path as a failed portal call.
			try
			{
				// Runs before any data object exists, so a hook sees only the raw arguments, and
				// it runs even if the portal call later fails.
				OnDeleteItemByPrimaryKeyStarted(category, logScopeItemId);

				// The primary key has two parts, and both go on the entity inside the data object
				// rather than into CriteriaList. For example, category "Error" with logScopeItemId
				// 42 sends an entity whose Category is "Error" and whose LogScopeItemId is 42.
				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				data.LogScopeItemCategory.Category = category;
				data.LogScopeItemCategory.LogScopeItemId = logScopeItemId;

				// The int comes back from the data layer and is returned unchanged; this method
				// does not check or change it.
				var iResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, int>(methodName, data);

				// Runs only after the portal call has succeeded. If this hook throws, the delete
				// has already gone through, but the caller still gets a DataPortalException.
				OnDeleteItemByPrimaryKeyCompleted(category, logScopeItemId, iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				// Logging comes first so the original exception is recorded even if the Failed
				// hook throws. If the hook does throw, its exception replaces the
				// DataPortalException below.
				Log.Exception(ex);
				OnDeleteItemByPrimaryKeyFailed(category, logScopeItemId, ex);
				// The original exception becomes the InnerException. The message resource changes
				// with the operation: DeleteItemFailed, GetItemFailed, GetItemsFailed,
				// NewItemFailed, CountItemsFailed or LoadFailed.
				throw new Model.DataPortalException(Properties.Resources.DeleteItemFailed, ex, this);
			}
		}

		/// <summary>Deletes all items with a matching key.</summary>
		/// <param name="logScopeItemId">A key criteria parameter.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<int> DeleteItemsByLogScopeItemAsync(long logScopeItemId)
		{
			const string methodName = "DeleteItemsByLogScopeItem";

			try
			{
				OnDeleteItemsByLogScopeItemStarted(logScopeItemId);

				// Builds a one-field equality criterion and does not fill a data object here. The
				// actual portal request is built by DeleteAsync(criteria).
				var criteria = new Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
				// The two-argument AddField matches one value. Compare the list overloads, which
				// pass DataOperator.EqualToList with the whole sequence.
				criteria.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, logScopeItemId);

				// The request reaches the data layer under DeleteAsync's name "Delete", and the
				// Delete hooks run inside this method's hooks. If it fails, DeleteAsync logs the
				// failure and wraps it first. This catch then logs it again, calls this method's
				// Failed hook and wraps the first DataPortalException in a second one.
				var iResultValue = await DeleteAsync(criteria);

				OnDeleteItemsByLogScopeItemCompleted(logScopeItemId, iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnDeleteItemsByLogScopeItemFailed(logScopeItemId, ex);
				throw new Model.DataPortalException(Properties.Resources.DeleteItemFailed, ex, this);
			}
		}

		/// <summary>Deletes all items with a matching key.</summary>
		/// <param name="logScopeItemId">A key criteria parameter.</param>
		/// <param name="criteria">A criteria object used to set criteria for the delete method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<int> DeleteItemsByLogScopeItemAsync(long logScopeItemId, Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria)
		{
			const string methodName = "DeleteItemsByLogScopeItem";

			try
			{
				// The hook receives the caller's criteria object, not the copy that is built
				// below.
				OnDeleteItemsByLogScopeItemStarted(logScopeItemId, criteria);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				// The key goes in two places: on the entity here and as a criteria field below.
				// This overload calls the portal itself under "DeleteItemsByLogScopeItem" and does
				// not route through DeleteAsync.
				data.LogScopeItemCategory.LogScopeItemId = logScopeItemId;
				Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteriaCopy;
				// The key field is added to the object that Copy() returns, not to the caller's
				// criteria. When criteria is null, a new empty DeleteCriteria is used, so the
				// request always carries at least the key filter.
				if (criteria != null)
					criteriaCopy = criteria.Copy();
				else
					criteriaCopy = new Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
				// The key field is appended after whatever parameters the caller's criteria
				// already held.
				criteriaCopy.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, logScopeItemId);
				// Exactly one criteria entry is sent, holding the caller's conditions plus the
				// key.
				data.CriteriaList.Add(criteriaCopy);

				var iResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, int>(methodName, data);

				// The Completed and Failed hooks receive the criteria argument as it was passed,
				// which may be null, never the augmented copy.
				OnDeleteItemsByLogScopeItemCompleted(logScopeItemId, criteria, iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnDeleteItemsByLogScopeItemFailed(logScopeItemId, criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.DeleteItemFailed, ex, this);
			}
		}

		/// <summary>Deletes all items with a matching key.</summary>
		/// <param name="logScopeItemIds">A key criteria list parameter.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<int> DeleteItemsByLogScopeItemAsync(System.Collections.Generic.IEnumerable<long> logScopeItemIds)
		{
			const string methodName = "DeleteItemsByLogScopeItem";

			try
			{
				OnDeleteItemsByLogScopeItemStarted(logScopeItemIds);

				// Builds a single criterion for all ids. For ids {3, 7}, one LogScopeItemId
				// EqualToList {3, 7} condition is sent, not two separate criteria.
				var criteria = new Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
				criteria.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.DataOperator.EqualToList, logScopeItemIds);

				// This call goes through DeleteAsync, so the same "Delete" request name and the
				// same double logging and wrapping on failure apply as in the single-id overload.
				var iResultValue = await DeleteAsync(criteria);

				OnDeleteItemsByLogScopeItemCompleted(logScopeItemIds, iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnDeleteItemsByLogScopeItemFailed(logScopeItemIds, ex);
				throw new Model.DataPortalException(Properties.Resources.DeleteItemFailed, ex, this);
			}
		}

		/// <summary>Deletes all items with a matching key.</summary>
		/// <param name="logScopeItemIds">A key criteria list parameter.</param>
		/// <param name="criteria">A criteria object used to set criteria for the delete method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<int> DeleteItemsByLogScopeItemAsync(System.Collections.Generic.IEnumerable<long> logScopeItemIds, Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria)
		{
			const string methodName = "DeleteItemsByLogScopeItem";

			try
			{
				OnDeleteItemsByLogScopeItemStarted(logScopeItemIds, criteria);

				// Unlike the overload without criteria, this one sends one criteria entry per id
				// through the "DeleteItemsByLogScopeItem" request and does not use EqualToList.
				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				// The id sequence is enumerated once here, in order, and a null sequence throws
				// NullReferenceException, which is then wrapped. For ids {3, 7} and caller
				// criteria holding parameter P, CriteriaList gets [P, LogScopeItemId = 3] and [P,
				// LogScopeItemId = 7].
				foreach (var logScopeItemId in logScopeItemIds)
				{
					// Each id gets a new criteria object, so the key fields of different ids never
					// end up in the same entry.
					var criteriaCopy = new Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
					// Only the caller's Parameters list is carried into each entry. Any other
					// setting held on the caller's criteria object does not reach the request.
					if (criteria != null)
						criteriaCopy.Parameters.AddRange(criteria.Parameters);
					criteriaCopy.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, logScopeItemId);
					// With an empty id sequence nothing is added, and the data object goes out
					// with an empty CriteriaList under this request name.
					data.CriteriaList.Add(criteriaCopy);
				}

				var iResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, int>(methodName, data);

				OnDeleteItemsByLogScopeItemCompleted(logScopeItemIds, criteria, iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnDeleteItemsByLogScopeItemFailed(logScopeItemIds, criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.DeleteItemFailed, ex, this);
			}
		}

		/// <summary>Deletes items.</summary>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<int> DeleteAsync()
		{
			const string methodName = "Delete";

			try
			{
				OnDeleteStarted();

				// No key and no criteria are set, so the request carries only a new, empty data
				// object; the data layer alone decides what this call deletes.
				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();

				var iResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, int>(methodName, data);

				OnDeleteCompleted(iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnDeleteFailed(ex);
				throw new Model.DataPortalException(Properties.Resources.DeleteItemFailed, ex, this);
			}
		}

		/// <summary>Deletes items.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the delete method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<int> DeleteAsync(Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria)
		{
			const string methodName = "Delete";

			try
			{
				OnDeleteStarted(criteria);

				// The caller's criteria object is added to the list directly, not copied. Passing
				// null produces the same payload as the parameterless DeleteAsync but runs the
				// criteria-taking hooks.
				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				var iResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, int>(methodName, data);

				OnDeleteCompleted(criteria, iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnDeleteFailed(criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.DeleteItemFailed, ex, this);
			}
		}

		/// <summary>Deletes items.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the delete method.</param>
		/// <param name="runLocal">True to run locally; otherwise false.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<int> DeleteAsync(Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria, bool runLocal)
		{
			const string methodName = "Delete";

			try
			{
				// The runLocal flag is passed to all three hooks and to the portal call, but
				// nothing else in the payload differs from the two-argument overload.
				OnDeleteStarted(criteria, runLocal);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				// This is the only difference from DeleteAsync(criteria): runLocal is passed as a
				// third argument to DataMethodAsync.
				var iResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, int>(methodName, data, runLocal);

				OnDeleteCompleted(criteria, runLocal, iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnDeleteFailed(criteria, runLocal, ex);
				throw new Model.DataPortalException(Properties.Resources.DeleteItemFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item by primary key.</summary>
		/// <param name="category">The value of the primary key.</param>
		/// <param name="logScopeItemId">The value of the primary key.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TEntity> GetItemByPrimaryKeyAsync(string category, long logScopeItemId)
		{
			const string methodName = "GetItemByPrimaryKey";

			try
			{
				OnGetItemByPrimaryKeyStarted(category, logScopeItemId);

				// Same two-part key as DeleteItemByPrimaryKeyAsync. The reply is a
				// LogScopeItemCategoryData that GetReturnValue turns into a single TEntity.
				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				data.LogScopeItemCategory.Category = category;
				data.LogScopeItemCategory.LogScopeItemId = logScopeItemId;

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				// The conversion happens inside the try, so a failure in GetReturnValue is
				// reported with the GetItemFailed message like a portal failure.
				var oReturnValue = GetReturnValue(oResultValue);
				OnGetItemByPrimaryKeyCompleted(category, logScopeItemId, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemByPrimaryKeyFailed(category, logScopeItemId, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item by primary key.</summary>
		/// <param name="category">The value of the primary key.</param>
		/// <param name="logScopeItemId">The value of the primary key.</param>
		/// <param name="criteria">A criteria object used to set criteria for the fetch method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TEntity> GetItemByPrimaryKeyAsync(string category, long logScopeItemId, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria)
		{
			const string methodName = "GetItemByPrimaryKey";

			try
			{
				OnGetItemByPrimaryKeyStarted(category, logScopeItemId, criteria);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				data.LogScopeItemCategory.Category = category;
				data.LogScopeItemCategory.LogScopeItemId = logScopeItemId;
				// Here the criteria goes into BeforeFetchCriteria, not CriteriaList, and a null
				// criteria is assigned as-is. The key travels only on the entity.
				data.BeforeFetchCriteria = criteria;

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValue(oResultValue);
				OnGetItemByPrimaryKeyCompleted(category, logScopeItemId, criteria, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemByPrimaryKeyFailed(category, logScopeItemId, criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item list by primary key.</summary>
		/// <param name="keys">A list of primary keys to be retrieved.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> GetItemsByPrimaryKeysAsync(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.Keys.LogScopeItemCategoryKey> keys)
		{
			const string methodName = "GetItemsByPrimaryKeys";

			try
			{
				OnGetItemsByPrimaryKeysStarted(keys);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				// Keys are enumerated once, in order, into KeyList. An empty sequence sends an
				// empty KeyList, and a null one throws NullReferenceException in foreach, which is
				// then wrapped as GetItemsFailed.
				foreach (var key in keys)
				{
					data.KeyList.Add(key);
				}

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				// GetReturnValues turns the reply into the TList type; the list overloads use it
				// and the single-item overloads use GetReturnValue.
				var oReturnValue = GetReturnValues(oResultValue);
				OnGetItemsByPrimaryKeysCompleted(keys, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemsByPrimaryKeysFailed(keys, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemsFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item list by primary key.</summary>
		/// <param name="keys">A list of primary keys to be retrieved.</param>
		/// <param name="criteria">A criteria object used to set criteria for the fetch method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> GetItemsByPrimaryKeysAsync(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.Keys.LogScopeItemCategoryKey> keys, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria)
		{
			const string methodName = "GetItemsByPrimaryKeys";

			try
			{
				OnGetItemsByPrimaryKeysStarted(keys, criteria);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				foreach (var key in keys)
				{
					data.KeyList.Add(key);
				}
				// The same criteria object is placed both in BeforeFetchCriteria and in
				// CriteriaList. When it is null, BeforeFetchCriteria is null and CriteriaList
				// stays empty.
				data.BeforeFetchCriteria = criteria;
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValues(oResultValue);
				OnGetItemsByPrimaryKeysCompleted(keys, criteria, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemsByPrimaryKeysFailed(keys, criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemsFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item list.</summary>
		/// <param name="logScopeItemIds">A list of logScopeItemId key values.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> GetItemsByLogScopeItemsAsync(System.Collections.Generic.IEnumerable<long> logScopeItemIds)
		{
			const string methodName = "GetItemsByLogScopeItems";

			try
			{
				OnGetItemsByLogScopeItemsStarted(logScopeItemIds);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				// Matches every row whose LogScopeItemId is in the given list through one
				// EqualToList criterion. Ids {3, 7} fetch the categories of both scope items in
				// one request.
				var criteria = new Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation>();
				criteria.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.DataOperator.EqualToList, logScopeItemIds);
				data.CriteriaList.Add(criteria);

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValues(oResultValue);
				OnGetItemsByLogScopeItemsCompleted(logScopeItemIds, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemsByLogScopeItemsFailed(logScopeItemIds, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemsFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item list.</summary>
		/// <param name="logScopeItemIds">A list of logScopeItemId key values.</param>
		/// <param name="criteria">A criteria object used to set criteria for the fetch method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> GetItemsByLogScopeItemsAsync(System.Collections.Generic.IEnumerable<long> logScopeItemIds, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria)
		{
			const string methodName = "GetItemsByLogScopeItems";

			try
			{
				OnGetItemsByLogScopeItemsStarted(logScopeItemIds, criteria);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteriaCopy;
				// AddField is applied to the copy, so the caller's FetchListCriteria does not gain
				// the id condition. A null criteria falls back to a new empty one.
				if (criteria != null)
					criteriaCopy = criteria.Copy();
				else
					criteriaCopy = new Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation>();
				// The caller's conditions and this EqualToList key condition are sent together in
				// the single criteria entry.
				criteriaCopy.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.DataOperator.EqualToList, logScopeItemIds);
				data.CriteriaList.Add(criteriaCopy);

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValues(oResultValue);
				OnGetItemsByLogScopeItemsCompleted(logScopeItemIds, criteria, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemsByLogScopeItemsFailed(logScopeItemIds, criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemsFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item list.</summary>
		/// <param name="items">A list of item objects from which to make the request.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> GetItemsByLogScopeItemsAsync(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem> items)
		{
			const string methodName = "GetItemsByLogScopeItems";

			try
			{
				OnGetItemsByLogScopeItemsStarted(items);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				var criteria = new Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation>();
				// Enumerable.Select throws ArgumentNullException right away when items is null,
				// and that exception is wrapped as GetItemsFailed. The projection itself is
				// deferred, so each element's LogScopeItemId is read only when the criteria value
				// is enumerated, and a null element fails at that point.
				criteria.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.DataOperator.EqualToList, System.Linq.Enumerable.Select(items, o => o.LogScopeItemId));
				data.CriteriaList.Add(criteria);

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValues(oResultValue);
				OnGetItemsByLogScopeItemsCompleted(items, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemsByLogScopeItemsFailed(items, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemsFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item list.</summary>
		/// <param name="items">A list of item objects from which to make the request.</param>
		/// <param name="criteria">A criteria object used to set criteria for the fetch method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> GetItemsByLogScopeItemsAsync(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem> items, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria)
		{
			const string methodName = "GetItemsByLogScopeItems";

			try
			{
				OnGetItemsByLogScopeItemsStarted(items, criteria);

				// This is the same build as the logScopeItemIds overload with criteria, except
				// that the ids come from projecting the items.
				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteriaCopy;
				if (criteria != null)
					criteriaCopy = criteria.Copy();
				else
					criteriaCopy = new Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation>();
				// The caller's criteria is copied before the projected id list is added, so the
				// caller's object keeps only its own conditions.
				criteriaCopy.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.DataOperator.EqualToList, System.Linq.Enumerable.Select(items, o => o.LogScopeItemId));
				data.CriteriaList.Add(criteriaCopy);

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValues(oResultValue);
				OnGetItemsByLogScopeItemsCompleted(items, criteria, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemsByLogScopeItemsFailed(items, criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemsFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item list.</summary>
		/// <param name="logScopeItemId">A key criteria parameter.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> GetItemsByLogScopeItemAsync(long logScopeItemId)
		{
			const string methodName = "GetItemsByLogScopeItem";

			try
			{
				OnGetItemsByLogScopeItemStarted(logScopeItemId);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				// A single-id fetch uses an equality field rather than EqualToList, and it goes
				// out under its own request name, "GetItemsByLogScopeItem".
				var criteria = new Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation>();
				criteria.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, logScopeItemId);
				data.CriteriaList.Add(criteria);

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValues(oResultValue);
				OnGetItemsByLogScopeItemCompleted(logScopeItemId, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemsByLogScopeItemFailed(logScopeItemId, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemsFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item list.</summary>
		/// <param name="logScopeItemId">A key criteria parameter.</param>
		/// <param name="criteria">A criteria object used to set criteria for the fetch method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> GetItemsByLogScopeItemAsync(long logScopeItemId, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria)
		{
			const string methodName = "GetItemsByLogScopeItem";

			try
			{
				OnGetItemsByLogScopeItemStarted(logScopeItemId, criteria);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteriaCopy;
				// Same copy-then-add pattern as the other criteria overloads. The hooks again
				// receive the caller's original criteria, which may be null.
				if (criteria != null)
					criteriaCopy = criteria.Copy();
				else
					criteriaCopy = new Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation>();
				// With caller criteria already holding conditions, the request asks for rows that
				// satisfy those conditions as well as LogScopeItemId equal to the given id.
				criteriaCopy.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, logScopeItemId);
				data.CriteriaList.Add(criteriaCopy);

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValues(oResultValue);
				OnGetItemsByLogScopeItemCompleted(logScopeItemId, criteria, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemsByLogScopeItemFailed(logScopeItemId, criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemsFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the fetch method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TEntity> GetItemAsync(Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria)
		{
			const string methodName = "GetItem";

			try
			{
				OnGetItemStarted(criteria);

				// Unlike GetItemByPrimaryKeyAsync, no key is put on the entity and the criteria
				// goes into CriteriaList. The caller's criteria alone decides which item is read.
				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				// The reply is reduced to a single TEntity even though the criteria might match
				// several rows; how that choice is made is up to GetReturnValue and the data
				// layer.
				var oReturnValue = GetReturnValue(oResultValue);
				OnGetItemCompleted(criteria, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemFailed(criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the fetch method.</param>
		/// <param name="runLocal">True to run locally; otherwise false.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TEntity> GetItemAsync(Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria, bool runLocal)
		{
			const string methodName = "GetItem";

			try
			{
				OnGetItemStarted(criteria, runLocal);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				// The same GetItem request, with runLocal passed through as a third argument to
				// the portal call.
				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data, runLocal);

				var oReturnValue = GetReturnValue(oResultValue);
				OnGetItemCompleted(criteria, runLocal, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemFailed(criteria, runLocal, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item list.</summary>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> GetItemsAsync()
		{
			const string methodName = "GetItems";

			try
			{
				OnGetItemsStarted();

				// With no criteria and no key, the data object is empty and the data layer decides
				// which items make up the list.
				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValues(oResultValue);
				OnGetItemsCompleted(oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemsFailed(ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemsFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item list.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the fetch method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> GetItemsAsync(Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria)
		{
			const string methodName = "GetItems";

			try
			{
				OnGetItemsStarted(criteria);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				// A null criteria leaves CriteriaList empty, which gives the same payload as
				// GetItemsAsync() but runs the criteria-taking hooks.
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValues(oResultValue);
				OnGetItemsCompleted(criteria, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemsFailed(criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemsFailed, ex, this);
			}
		}

		/// <summary>Gets an existing item list.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the fetch method.</param>
		/// <param name="runLocal">True to run locally; otherwise false.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> GetItemsAsync(Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria, bool runLocal)
		{
			const string methodName = "GetItems";

			try
			{
				OnGetItemsStarted(criteria, runLocal);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				// Differs from the one-argument overload only by forwarding runLocal to
				// DataMethodAsync and to the hooks.
				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data, runLocal);

				var oReturnValue = GetReturnValues(oResultValue);
				OnGetItemsCompleted(criteria, runLocal, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemsFailed(criteria, runLocal, ex);
				throw new Model.DataPortalException(Properties.Resources.GetItemsFailed, ex, this);
			}
		}

		/// <summary>Creates a new item object.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the creation method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TEntity> NewItemAsync(Zendenia.Data.CreateCriteria criteria)
		{
			const string methodName = "NewItem";

			try
			{
				OnNewItemStarted(criteria);

				// Creation requests use the non-generic CreateCriteria, and the reply goes through
				// GetReturnValue, so NewItemAsync yields one TEntity.
				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValue(oResultValue);
				OnNewItemCompleted(criteria, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnNewItemFailed(criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.NewItemFailed, ex, this);
			}
		}

		/// <summary>Creates a new item object.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the creation method.</param>
		/// <param name="runLocal">True to run locally; otherwise false.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TEntity> NewItemAsync(Zendenia.Data.CreateCriteria criteria, bool runLocal)
		{
			const string methodName = "NewItem";

			try
			{
				OnNewItemStarted(criteria, runLocal);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				// Same NewItem request with runLocal forwarded; the hooks also receive the flag.
				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data, runLocal);

				var oReturnValue = GetReturnValue(oResultValue);
				OnNewItemCompleted(criteria, runLocal, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnNewItemFailed(criteria, runLocal, ex);
				throw new Model.DataPortalException(Properties.Resources.NewItemFailed, ex, this);
			}
		}

		/// <summary>Creates a new item list object.</summary>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> NewItemsAsync()
		{
			const string methodName = "NewItems";

			try
			{
				OnNewItemsStarted();

				// This request carries no criteria. Its reply goes through GetReturnValues, so
				// NewItems yields a TList rather than a single entity.
				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValues(oResultValue);
				OnNewItemsCompleted(oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnNewItemsFailed(ex);
				throw new Model.DataPortalException(Properties.Resources.NewItemFailed, ex, this);
			}
		}

		/// <summary>Creates a new item list object.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the creation method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> NewItemsAsync(Zendenia.Data.CreateCriteria criteria)
		{
			const string methodName = "NewItems";

			try
			{
				OnNewItemsStarted(criteria);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				// Null criteria is skipped rather than added, leaving CriteriaList empty.
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				var oReturnValue = GetReturnValues(oResultValue);
				OnNewItemsCompleted(criteria, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnNewItemsFailed(criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.NewItemFailed, ex, this);
			}
		}

		/// <summary>Creates a new item list object.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the creation method.</param>
		/// <param name="runLocal">True to run locally; otherwise false.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<TList> NewItemsAsync(Zendenia.Data.CreateCriteria criteria, bool runLocal)
		{
			const string methodName = "NewItems";

			try
			{
				OnNewItemsStarted(criteria, runLocal);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				// Same NewItems request with runLocal forwarded to the portal call and to the
				// hooks.
				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data, runLocal);

				var oReturnValue = GetReturnValues(oResultValue);
				OnNewItemsCompleted(criteria, runLocal, oReturnValue);
				return oReturnValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnNewItemsFailed(criteria, runLocal, ex);
				throw new Model.DataPortalException(Properties.Resources.NewItemFailed, ex, this);
			}
		}

		/// <summary>Returns the data portal count of LogScopeItemCategory items.</summary>
		/// <param name="logScopeItemId">A key criteria parameter.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<long> GetItemCountByLogScopeItemAsync(long logScopeItemId)
		{
			const string methodName = "GetItemCountByLogScopeItem";

			try
			{
				OnGetItemCountByLogScopeItemStarted(logScopeItemId);

				// Builds a count criterion with one equality field and passes it to
				// GetItemCountAsync(criteria). The request therefore reaches the data layer named
				// "GetItemCount", and a failure is logged and wrapped twice: once there and once
				// here.
				var criteria = new Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
				criteria.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, logScopeItemId);

				var iResultValue = await GetItemCountAsync(criteria);

				OnGetItemCountByLogScopeItemCompleted(logScopeItemId, iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemCountByLogScopeItemFailed(logScopeItemId, ex);
				throw new Model.DataPortalException(Properties.Resources.CountItemsFailed, ex, this);
			}
		}

		/// <summary>Returns the data portal count of LogScopeItemCategory items.</summary>
		/// <param name="logScopeItemIds">A key criteria list parameter.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<long> GetItemCountByLogScopeItemAsync(System.Collections.Generic.IEnumerable<long> logScopeItemIds)
		{
			const string methodName = "GetItemCountByLogScopeItem";

			try
			{
				OnGetItemCountByLogScopeItemStarted(logScopeItemIds);

				// One EqualToList condition counts the rows for all given ids in a single request.
				// For ids {3, 7}, the result is the count matching either id.
				var criteria = new Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
				criteria.AddField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.DataOperator.EqualToList, logScopeItemIds);

				var iResultValue = await GetItemCountAsync(criteria);

				OnGetItemCountByLogScopeItemCompleted(logScopeItemIds, iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemCountByLogScopeItemFailed(logScopeItemIds, ex);
				throw new Model.DataPortalException(Properties.Resources.CountItemsFailed, ex, this);
			}
		}

		/// <summary>Returns the data portal count of LogScopeItemCategory items.</summary>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<long> GetItemCountAsync()
		{
			const string methodName = "GetItemCount";

			try
			{
				OnGetItemCountStarted();

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();

				// Count results come back as long, while delete results come back as int; each
				// value is returned unchanged.
				var iResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, long>(methodName, data);

				OnGetItemCountCompleted(iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemCountFailed(ex);
				throw new Model.DataPortalException(Properties.Resources.CountItemsFailed, ex, this);
			}
		}

		/// <summary>Returns the data portal count of LogScopeItemCategory items.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the count method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria)
		{
			const string methodName = "GetItemCount";

			try
			{
				OnGetItemCountStarted(criteria);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				// A null criteria sends an empty CriteriaList, the same payload as
				// GetItemCountAsync() but with the criteria-taking hooks.
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				var iResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, long>(methodName, data);

				OnGetItemCountCompleted(criteria, iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemCountFailed(criteria, ex);
				throw new Model.DataPortalException(Properties.Resources.CountItemsFailed, ex, this);
			}
		}

		/// <summary>Returns the data portal count of LogScopeItemCategory items.</summary>
		/// <param name="criteria">A criteria object used to set criteria for the count method.</param>
		/// <param name="runLocal">True to run locally; otherwise false.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria, bool runLocal)
		{
			const string methodName = "GetItemCount";

			try
			{
				OnGetItemCountStarted(criteria, runLocal);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				if (criteria != null)
					data.CriteriaList.Add(criteria);

				// Same GetItemCount request with runLocal as the third DataMethodAsync argument.
				var iResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, long>(methodName, data, runLocal);

				OnGetItemCountCompleted(criteria, runLocal, iResultValue);
				return iResultValue;
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnGetItemCountFailed(criteria, runLocal, ex);
				throw new Model.DataPortalException(Properties.Resources.CountItemsFailed, ex, this);
			}
		}

		/// <summary>Loads items from a repository.</summary>
		/// <param name="item">A LogScopeItemCategory object.</param>
		/// <param name="refresh">True to refresh an existing item; false to load once.</param>
		/// <param name="raisePropertyChanged">True to raise the PropertyChanged event for each changed property.</param>
		/// <param name="criteria">A criteria object used to set criteria for the fetch method.</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task LoadLogScopeItemAsync(Zendenia.LogManager.Data.ILogScopeItemCategory item, bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation> criteria)
		{
			// The guards below return before the Started hook, so for skipped items no hook runs
			// and no portal call is made. This method has no return value; whatever is loaded
			// reaches the caller only through what SetReturnValue does with item.
			const string methodName = "LoadLogScopeItem";

			try
			{
				// Three early exits: a null item; an item whose LogScopeItemId is 0 or negative,
				// so -1 and 0 both return at once; and an item whose LogScopeItem is already set
				// while refresh is false. Passing refresh true skips only the third check, so an
				// item that is already loaded is fetched again.
				if (item == null)
					return;
				if (item.LogScopeItemId <= 0)
					return;
				if (item.LogScopeItem != null && refresh == false)
					return;

				OnLoadLogScopeItemStarted(item, refresh, raisePropertyChanged, criteria);

				var data = new Zendenia.LogManager.Data.LogScopeItemCategoryData();
				// Only the parent id is sent on the entity. The criteria is typed for LogScopeItem
				// fields and relations, not for this entity, and goes into BeforeFetchCriteria,
				// not CriteriaList.
				data.LogScopeItemCategory.LogScopeItemId = item.LogScopeItemId;
				data.BeforeFetchCriteria = criteria;

				var oResultValue = await _dataManager.DataMethodAsync<Zendenia.LogManager.Data.LogScopeItemCategoryData, Zendenia.LogManager.Data.LogScopeItemCategoryData>(methodName, data);

				// The reply, the caller's item and raisePropertyChanged are all passed to
				// SetReturnValue. The Completed hook runs only after that step has finished
				// without throwing.
				SetReturnValue(item, oResultValue, raisePropertyChanged);
				OnLoadLogScopeItemCompleted(item, refresh, raisePropertyChanged, criteria);
			}
			catch (System.Exception ex)
			{
				Log.Exception(ex);
				OnLoadLogScopeItemFailed(item, refresh, raisePropertyChanged, criteria, ex);
				// Exceptions from SetReturnValue are caught here as well, and they are reported
				// with the LoadFailed message like a failed portal call.
				throw new Model.DataPortalException(Properties.Resources.LoadFailed, ex, this);
			}
		}

		#endregion
	}
}
