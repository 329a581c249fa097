using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using System;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	/// <summary>Represents a data portal manager.</summary>
	public partial class LogScopeItemCategoryManager<TEntity, TList> : BusinessManagerBase
		where TEntity : ILogScopeItemCategory
		where TList : System.Collections.Generic.IEnumerable<ILogScopeItemCategory>
	{
		#region Methods

		/// <summary>Asynchronously create a new <seealso cref="LogScopeItemCategory"/> object.</summary>
		public virtual async Task<TEntity> NewItemAsync(CreateCriteria criteria)
		{
			// Defaults to the configured portal; the local portal is used only if configuration
			// asks for it.
			return await NewItemAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>Asynchronously create a new <seealso cref="LogScopeItemCategory"/> object.</summary>
		/// <param name="runLocal">True if DataPortalServer should run on the local machine, false if the default DataPortalServer should be used.</param>
		public virtual async Task<TEntity> NewItemAsync(CreateCriteria criteria, bool runLocal)
		{
			// The entity and operation names identify this call to event handlers and to the
			// run-local configuration.
			var portalContext = DataPortalContextManager.NewContext<TEntity, CreateCriteria>("LogScopeItemCategory", "NewItem", criteria);

			try
			{
				DataPortalEventManager.DataPortalInvoke(portalContext);
				// Lets tasks queued by the invoke handlers finish before Result is checked.
				await portalContext.DoTaskAsync().ConfigureAwait(false);

				// Invoke handlers may change the context result; the portal is called only if it
				// is still Success, otherwise the complete event is raised with no portal call and
				// ResultValue left unset.
				if (portalContext.Result == DataPortalResult.Success)
				{
					// An explicit runLocal overrides configuration; when false, the configuration
					// decides per context whether the local portal is used.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(portalContext))
					{
						// The portal's result is cast to TEntity, so a portal returning a type not
						// assignable to TEntity throws here and is routed to the error event.
						portalContext.ResultValue = (TEntity)await DataPortalManager.LocalDataPortal.LogScopeItemCategoryManager.NewItemAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						portalContext.ResultValue = (TEntity)await DataPortalManager.RemoteDataPortal.LogScopeItemCategoryManager.NewItemAsync(criteria).ConfigureAwait(false);
					}
				}

				DataPortalEventManager.DataPortalInvokeComplete(portalContext);
				await portalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// Exceptions are stored on the context and reported through the error event, never
				// rethrown; callers then get whatever ResultValue holds, which stays unset if the
				// failure came before the portal call.
				portalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(portalContext);
			}

			// Awaited on every path, after success or after the exception handler, so any task
			// queued by the complete or error event handlers finishes before the result is
			// returned.
			await portalContext.DoTaskAsync().ConfigureAwait(false);

			return portalContext.ResultValue;
		}

		/// <summary>Asynchronously retrieve an identified <seealso cref="LogScopeItemCategory"/> object.</summary>
		/// <param name="runLocal">True if DataPortalServer should run on the local machine, false if the default DataPortalServer should be used.</param>
		public virtual async Task<TEntity> GetItemAsync(FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria, bool runLocal)
		{
			// Checked before the context is created, so a null criteria throws to the caller
			// instead of going to the error event.
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			var portalContext = DataPortalContextManager.NewContext<TEntity, FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>>("LogScopeItemCategory", "GetItem", criteria);

			try
			{
				DataPortalEventManager.DataPortalInvoke(portalContext);
				await portalContext.DoTaskAsync().ConfigureAwait(false);

				if (portalContext.Result == DataPortalResult.Success)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(portalContext))
					{
						portalContext.ResultValue = (TEntity)await DataPortalManager.LocalDataPortal.LogScopeItemCategoryManager.GetItemAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						portalContext.ResultValue = (TEntity)await DataPortalManager.RemoteDataPortal.LogScopeItemCategoryManager.GetItemAsync(criteria).ConfigureAwait(false);
					}
				}

				DataPortalEventManager.DataPortalInvokeComplete(portalContext);
				await portalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				portalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(portalContext);
			}

			await portalContext.DoTaskAsync().ConfigureAwait(false);

			return portalContext.ResultValue;
		}

		/// <summary>Asynchronously retrieve all <seealso cref="LogScopeItemCategory"/> objects.</summary>
		public virtual async Task<TList> GetItemsAsync()
		{
			// Default list criteria, meant to cover all items.
			var criteria = CriteriaManager.NewFetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>();
			return await GetItemsAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>Asynchronously retrieve identified <seealso cref="LogScopeItemCategory"/> objects.</summary>
		/// <param name="runLocal">True if DataPortalServer should run on the local machine, false if the default DataPortalServer should be used.</param>
		public virtual async Task<TList> GetItemsAsync(FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria, bool runLocal)
		{
			// Same as for a single fetch: throws directly rather than through the error event.
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			var portalContext = DataPortalContextManager.NewContext<TList, FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>>("LogScopeItemCategory", "GetItems", criteria);

			try
			{
				DataPortalEventManager.DataPortalInvoke(portalContext);
				await portalContext.DoTaskAsync().ConfigureAwait(false);

				if (portalContext.Result == DataPortalResult.Success)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(portalContext))
					{
						// The cast to TList throws, and is reported through the error event, if
						// the portal's list type does not match.
						portalContext.ResultValue = (TList)await DataPortalManager.LocalDataPortal.LogScopeItemCategoryManager.GetItemsAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						portalContext.ResultValue = (TList)await DataPortalManager.RemoteDataPortal.LogScopeItemCategoryManager.GetItemsAsync(criteria).ConfigureAwait(false);
					}
				}

				DataPortalEventManager.DataPortalInvokeComplete(portalContext);
				await portalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				portalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(portalContext);
			}

			await portalContext.DoTaskAsync().ConfigureAwait(false);

			return portalContext.ResultValue;
		}

		/// <summary>Asynchronously retrieve identified <seealso cref="LogScopeItemCategory"/> objects.</summary>
		public virtual async Task<TList> GetItemsAsync(FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			return await GetItemsAsync(criteria, false).ConfigureAwait(false);
		}

		#endregion
	}
}
