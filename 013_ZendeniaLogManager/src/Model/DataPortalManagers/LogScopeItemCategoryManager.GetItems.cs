/*
 * Fetches one or many log scope item categories, and creates new ones, through a data portal that
 * runs either on this machine or on a remote server. Each fetch builds a portal context and raises
 * an invoke event. It calls the local or remote portal only if no event handler has already set a
 * result. It then raises a completion event and returns whatever value the context holds. The
 * overloads without a runLocal argument pass false, which leaves the choice of portal to
 * configuration.
 */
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
			// Passes runLocal as false to the two-argument overload.
			return await NewItemAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>Asynchronously retrieve an identified <seealso cref="LogScopeItemCategory"/> object.</summary>
		/// <param name="runLocal">True if DataPortalServer should run on the local machine, false if the default DataPortalServer should be used.</param>
		public virtual async Task<TEntity> GetItemAsync(FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria, bool runLocal)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			// The context starts with default(TEntity) as its result, so that value is returned if
			// neither a handler nor the portal supplies one.
			var portalContext = Zendenia.Business.DataPortalManager.NewContext<TEntity, FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>>("LogScopeItemCategory", "GetItem", null, criteria, default(TEntity));

			try
			{
				// Handlers of the invoke event may set Result and ResultValue themselves. The
				// context is awaited before Result is read so their work is finished first.
				DataPortalEventManager.DataPortalInvoke(portalContext);
				await portalContext.DoTaskAsync().ConfigureAwait(false);

				// The portal is called only when Result is still None. Otherwise the value left by
				// the handlers is returned unchanged.
				if (portalContext.Result == DataPortalResult.None)
				{
					// A true runLocal forces the local portal. With false, the configuration
					// context decides for this particular call.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(portalContext))
					{
						// The cast to TEntity throws if the portal returns some other type. That
						// exception is caught below like any other failure.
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
				// The exception is stored on the context and reported through the exception event.
				// This method itself does not rethrow it.
				portalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(portalContext);
			}

			// Runs on both the success and the failure path, so any pending context work finishes
			// before ResultValue is read.
			await portalContext.DoTaskAsync().ConfigureAwait(false);

			return portalContext.ResultValue;
		}

		/// <summary>Asynchronously retrieve all <seealso cref="LogScopeItemCategory"/> objects.</summary>
		public virtual async Task<TList> GetItemsAsync()
		{
			// Builds a new list criteria from the manager, then goes through the same path as a
			// caller-supplied criteria.
			var criteria = CriteriaManager.NewFetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>();
			return await GetItemsAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>Asynchronously retrieve identified <seealso cref="LogScopeItemCategory"/> objects.</summary>
		/// <param name="runLocal">True if DataPortalServer should run on the local machine, false if the default DataPortalServer should be used.</param>
		public virtual async Task<TList> GetItemsAsync(FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria, bool runLocal)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			// Mirrors the single-item fetch, using TList and the operation name GetItems in place
			// of TEntity and GetItem.
			var portalContext = Zendenia.Business.DataPortalManager.NewContext<TList, FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>>("LogScopeItemCategory", "GetItems", null, criteria, default(TList));

			try
			{
				DataPortalEventManager.DataPortalInvoke(portalContext);
				await portalContext.DoTaskAsync().ConfigureAwait(false);

				if (portalContext.Result == DataPortalResult.None)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(portalContext))
					{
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
			// Never forces the local portal, so configuration chooses between local and remote.
			return await GetItemsAsync(criteria, false).ConfigureAwait(false);
		}

		#endregion
	}
}
