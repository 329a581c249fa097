/*
 * Wraps an asynchronous data portal for LogScopeItem records behind one uniform calling pattern
 * for deletes, single and list fetches, creation of new items and counts. Every working method
 * first rejects a null criteria argument where one is required and checks that DataPortalManager
 * is set. It then awaits the matching portal call with ConfigureAwait(false) and returns its
 * result unchanged. Any exception raised along that path is rethrown as a BusinessException, with
 * a localized "action failed" text naming the method and the original error kept as the inner
 * exception. The shorter overloads only fill in a null criteria or a false runLocal and forward to
 * the full overload.
 */
using System;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using Zendenia;
using Zendenia.Business;
using Zendenia.Business.Security;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	/// <summary>
	/// The data portal manager class for LogScopeItem.
	/// </summary>
	public partial class LogScopeItemManager<TEntity, TList> : BusinessManagerBase where TEntity : ILogScopeItem where TList : System.Collections.Generic.IEnumerable<ILogScopeItem>
	{
		/// <summary>
		/// Portal field; the methods shown reach the portal through the DataPortalManager property
		/// rather than reading this field directly.
		/// </summary>
		private IDataPortalManager dataPortalManager;

		#region DeleteItemByPrimaryKeyAsync

		/// <summary>
		/// Removes a single item by its key and returns the int count reported by the portal,
		/// passed through without inspection.
		/// </summary>
		public async Task<int> DeleteItemByPrimaryKeyAsync(long logScopeItemId)
		{

			// Declared outside the try so it can be returned after the try/catch; the catch always
			// throws, so the return is reached only after a successful await.
			int result;
			try
			{
				// Checking the portal inside the try means a missing portal surfaces to callers as
				// a BusinessException, the same as a failed data call.
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.DeleteItemByPrimaryKeyAsync(logScopeItemId).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// The text comes from the "Exception" resource group, key "Text_ActionFailed",
				// looked up in the assembly of the running code, and is formatted with the method
				// name. The name is passed as a literal because GetCurrentMethod inside an async
				// method returns the compiler-generated state machine's MoveNext, not
				// DeleteItemByPrimaryKeyAsync, although its declaring type still lives in the same
				// assembly.
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("DeleteItemByPrimaryKeyAsync"), ex);
			}

			return result;
		}
		#endregion

		#region DeleteItemsByLogScopeAsync

		/// <summary>
		/// Deletes by one scope id with no extra criteria; the portal decides which rows match and
		/// how many are counted.
		/// </summary>
		public async Task<int> DeleteItemsByLogScopeAsync(long logScopeId)
		{

			int result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.DeleteItemsByLogScopeAsync(logScopeId).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("DeleteItemsByLogScopeAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Same as the scope-id delete, but the portal also receives delete criteria that further
		/// narrow the rows; unlike DeleteAsync, a null criteria is not allowed here.
		/// </summary>
		public async Task<int> DeleteItemsByLogScopeAsync(long logScopeId, DeleteCriteria<LogScopeItemField> criteria)
		{

			int result;
			try
			{
				// This throw sits inside the try, so the ArgumentNullException does not reach the
				// caller directly; it arrives as the InnerException of the BusinessException built
				// below.
				if (criteria == null)
					throw new ArgumentNullException("criteria");

				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.DeleteItemsByLogScopeAsync(logScopeId, criteria).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("DeleteItemsByLogScopeAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Deletes across several scope ids in one portal call; the id sequence is passed on as
		/// given, with no null or empty check here, so those cases are left to the portal.
		/// </summary>
		public async Task<int> DeleteItemsByLogScopeAsync(IEnumerable<long> logScopeIds)
		{

			int result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.DeleteItemsByLogScopeAsync(logScopeIds).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("DeleteItemsByLogScopeAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Multi-scope delete combined with criteria; criteria must be non-null, while the id
		/// sequence itself is not checked here.
		/// </summary>
		public async Task<int> DeleteItemsByLogScopeAsync(IEnumerable<long> logScopeIds, DeleteCriteria<LogScopeItemField> criteria)
		{

			int result;
			try
			{
				if (criteria == null)
					throw new ArgumentNullException("criteria");

				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.DeleteItemsByLogScopeAsync(logScopeIds, criteria).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("DeleteItemsByLogScopeAsync"), ex);
			}

			return result;
		}
		#endregion

		#region DeleteAsync

		/// <summary>
		/// Passes a null criteria and runLocal false, so whatever the portal does with no criteria
		/// applies; no null check guards this path.
		/// </summary>
		public async Task<int> DeleteAsync()
		{
			return await DeleteAsync(null, false).ConfigureAwait(false);
		}

		public async Task<int> DeleteAsync(DeleteCriteria<LogScopeItemField> criteria)
		{
			return await DeleteAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Unlike the other criteria overloads, this one accepts a null criteria and forwards it
		/// together with runLocal unchanged.
		/// </summary>
		public async Task<int> DeleteAsync(DeleteCriteria<LogScopeItemField> criteria, bool runLocal)
		{

			int result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.DeleteAsync(criteria, runLocal).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("DeleteAsync"), ex);
			}

			return result;
		}
		#endregion

		#region GetItemByPrimaryKeyAsync

		/// <summary>
		/// Returns whatever entity the portal yields for the key; no null or not-found handling
		/// happens at this layer.
		/// </summary>
		public async Task<TEntity> GetItemByPrimaryKeyAsync(long logScopeItemId)
		{

			TEntity result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemByPrimaryKeyAsync(logScopeItemId).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemByPrimaryKeyAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Key lookup with fetch criteria; the criteria type carries both field and relation
		/// parameters, and it must not be null.
		/// </summary>
		public async Task<TEntity> GetItemByPrimaryKeyAsync(long logScopeItemId, FetchCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{

			TEntity result;
			try
			{
				if (criteria == null)
					throw new ArgumentNullException("criteria");

				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemByPrimaryKeyAsync(logScopeItemId, criteria).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemByPrimaryKeyAsync"), ex);
			}

			return result;
		}
		#endregion

		#region GetItemsByPrimaryKeysAsync

		/// <summary>
		/// Fetches a list for a set of keys; keys goes straight to the portal, so null or empty
		/// input is handled there, not here.
		/// </summary>
		public async Task<TList> GetItemsByPrimaryKeysAsync(IEnumerable<long> keys)
		{

			TList result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByPrimaryKeysAsync(keys).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByPrimaryKeysAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Keyed list fetch with list criteria, which must be non-null.
		/// </summary>
		public async Task<TList> GetItemsByPrimaryKeysAsync(IEnumerable<long> keys, FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{

			TList result;
			try
			{
				if (criteria == null)
					throw new ArgumentNullException("criteria");

				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByPrimaryKeysAsync(keys, criteria).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByPrimaryKeysAsync"), ex);
			}

			return result;
		}
		#endregion

		#region GetItemsByLogScopeItemCategoriesAsync

		/// <summary>
		/// Ids are forwarded to the portal's category-based list fetch as given, under the
		/// parameter name shown.
		/// </summary>
		public async Task<TList> GetItemsByLogScopeItemCategoriesAsync(IEnumerable<long> logScopeItemIds)
		{

			TList result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByLogScopeItemCategoriesAsync(logScopeItemIds).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByLogScopeItemCategoriesAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Category-id list fetch with required list criteria.
		/// </summary>
		public async Task<TList> GetItemsByLogScopeItemCategoriesAsync(IEnumerable<long> logScopeItemIds, FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{

			TList result;
			try
			{
				if (criteria == null)
					throw new ArgumentNullException("criteria");

				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByLogScopeItemCategoriesAsync(logScopeItemIds, criteria).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByLogScopeItemCategoriesAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Variant taking category objects instead of ids; the sequence is handed to the portal as
		/// is.
		/// </summary>
		public async Task<TList> GetItemsByLogScopeItemCategoriesAsync(IEnumerable<ILogScopeItemCategory> items)
		{

			TList result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByLogScopeItemCategoriesAsync(items).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByLogScopeItemCategoriesAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Category-object fetch with required list criteria.
		/// </summary>
		public async Task<TList> GetItemsByLogScopeItemCategoriesAsync(IEnumerable<ILogScopeItemCategory> items, FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{

			TList result;
			try
			{
				if (criteria == null)
					throw new ArgumentNullException("criteria");

				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByLogScopeItemCategoriesAsync(items, criteria).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByLogScopeItemCategoriesAsync"), ex);
			}

			return result;
		}
		#endregion

		#region GetItemsByLogScopesAsync

		/// <summary>
		/// Lists items for several scope ids in one call.
		/// </summary>
		public async Task<TList> GetItemsByLogScopesAsync(IEnumerable<long> logScopeIds)
		{

			TList result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByLogScopesAsync(logScopeIds).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByLogScopesAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Multi-scope id fetch with required list criteria.
		/// </summary>
		public async Task<TList> GetItemsByLogScopesAsync(IEnumerable<long> logScopeIds, FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{

			TList result;
			try
			{
				if (criteria == null)
					throw new ArgumentNullException("criteria");

				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByLogScopesAsync(logScopeIds, criteria).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByLogScopesAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Takes scope objects rather than ids; any conversion to keys happens inside the portal
		/// call.
		/// </summary>
		public async Task<TList> GetItemsByLogScopesAsync(IEnumerable<ILogScope> items)
		{

			TList result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByLogScopesAsync(items).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByLogScopesAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Scope-object fetch with required list criteria.
		/// </summary>
		public async Task<TList> GetItemsByLogScopesAsync(IEnumerable<ILogScope> items, FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{

			TList result;
			try
			{
				if (criteria == null)
					throw new ArgumentNullException("criteria");

				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByLogScopesAsync(items, criteria).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByLogScopesAsync"), ex);
			}

			return result;
		}
		#endregion

		#region GetItemsByLogScopeAsync

		/// <summary>
		/// Lists the items of a single scope by its id.
		/// </summary>
		public async Task<TList> GetItemsByLogScopeAsync(long logScopeId)
		{

			TList result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByLogScopeAsync(logScopeId).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByLogScopeAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Single-scope fetch with required list criteria.
		/// </summary>
		public async Task<TList> GetItemsByLogScopeAsync(long logScopeId, FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{

			TList result;
			try
			{
				if (criteria == null)
					throw new ArgumentNullException("criteria");

				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsByLogScopeAsync(logScopeId, criteria).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsByLogScopeAsync"), ex);
			}

			return result;
		}
		#endregion

		#region GetItemAsync

		/// <summary>
		/// Convenience form that always sets runLocal to false.
		/// </summary>
		public async Task<TEntity> GetItemAsync(FetchCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{
			return await GetItemAsync(criteria, false).ConfigureAwait(false);
		}

		public async Task<TEntity> GetItemAsync(FetchCriteria<LogScopeItemField, LogScopeItemRelation> criteria, bool runLocal)
		{

			TEntity result;
			try
			{
				// A single-item fetch needs criteria to identify the item, so null is refused
				// here, while GetItemsAsync accepts null.
				if (criteria == null)
					throw new ArgumentNullException("criteria");

				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemAsync(criteria, runLocal).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemAsync"), ex);
			}

			return result;
		}
		#endregion

		#region GetItemsAsync

		public async Task<TList> GetItemsAsync()
		{
			// Forwards an explicitly typed null list criteria and runLocal false to the full
			// overload.
			return await GetItemsAsync((FetchListCriteria<LogScopeItemField, LogScopeItemRelation>)null, false).ConfigureAwait(false);
		}

		public async Task<TList> GetItemsAsync(FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{
			return await GetItemsAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Null criteria is allowed here and passed to the portal, which decides what an unfiltered
		/// fetch returns.
		/// </summary>
		public async Task<TList> GetItemsAsync(FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria, bool runLocal)
		{

			TList result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemsAsync(criteria, runLocal).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemsAsync"), ex);
			}

			return result;
		}
		#endregion

		#region NewItemAsync

		/// <summary>
		/// Builds one new item through the portal; runLocal defaults to false.
		/// </summary>
		public async Task<TEntity> NewItemAsync(CreateCriteria criteria)
		{
			return await NewItemAsync(criteria, false).ConfigureAwait(false);
		}

		public async Task<TEntity> NewItemAsync(CreateCriteria criteria, bool runLocal)
		{

			TEntity result;
			try
			{
				// Creating a single item requires criteria, whereas NewItemsAsync below forwards a
				// null criteria.
				if (criteria == null)
					throw new ArgumentNullException("criteria");

				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.NewItemAsync(criteria, runLocal).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("NewItemAsync"), ex);
			}

			return result;
		}
		#endregion

		#region NewItemsAsync

		/// <summary>
		/// Requests a new list with null criteria and runLocal false.
		/// </summary>
		public async Task<TList> NewItemsAsync()
		{
			return await NewItemsAsync(null, false).ConfigureAwait(false);
		}

		public async Task<TList> NewItemsAsync(CreateCriteria criteria)
		{
			return await NewItemsAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// No null check on criteria here, so NewItemsAsync() and NewItemsAsync(null) both reach
		/// the portal with null.
		/// </summary>
		public async Task<TList> NewItemsAsync(CreateCriteria criteria, bool runLocal)
		{

			TList result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.NewItemsAsync(criteria, runLocal).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("NewItemsAsync"), ex);
			}

			return result;
		}
		#endregion

		#region GetItemCountByLogScopeAsync

		/// <summary>
		/// Count of items in one scope; the portal's long result is returned unchanged.
		/// </summary>
		public async Task<long> GetItemCountByLogScopeAsync(long logScopeId)
		{

			long result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemCountByLogScopeAsync(logScopeId).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemCountByLogScopeAsync"), ex);
			}

			return result;
		}

		/// <summary>
		/// Count across several scope ids in one portal call; whether the result is a combined
		/// total or something else is decided by the portal.
		/// </summary>
		public async Task<long> GetItemCountByLogScopeAsync(IEnumerable<long> logScopeIds)
		{

			long result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemCountByLogScopeAsync(logScopeIds).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemCountByLogScopeAsync"), ex);
			}

			return result;
		}
		#endregion

		#region GetItemCountAsync

		/// <summary>
		/// Count with no filter or criteria, exactly as reported by the portal.
		/// </summary>
		public async Task<long> GetItemCountAsync()
		{

			long result;
			try
			{
				Guard.AgainstNull(DataPortalManager, "DataPortalManager");
				result = await DataPortalManager.GetItemCountAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				throw new BusinessException(TextResource.GetText(MethodBase.GetCurrentMethod().DeclaringType.Assembly, "Exception", "Text_ActionFailed").Format("GetItemCountAsync"), ex);
			}

			return result;
		}
		#endregion
	}
}
