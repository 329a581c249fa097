using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	/// <summary>
	/// Provides methods that manage business entities.
	/// </summary>
	/// <typeparam name="TEntity">Specifies the type of the business entity.</typeparam>
	/// <typeparam name="TList">Specifies the type of the business entity list.</typeparam>
	public partial class LogScopeManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase
		where TEntity : Zendenia.LogManager.Data.ILogScope
		where TList : System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>
	{
		#region Methods

		/// <summary>
		/// Creates a new business entity.
		/// </summary>
		/// <param name="criteria">The criteria to be used by the operation.</param>
		/// <param name="runLocal">Specifies whether the operation runs on the local data portal.</param>
		/// <returns></returns>
		public async Task<TEntity> NewItemAsync(Zendenia.Data.CreateCriteria criteria, bool runLocal)
		{
			// Checked before the context is created, so a null criteria throws to the caller
			// without raising any events.
			if (criteria == null) throw new ArgumentNullException("criteria");

			Zendenia.Business.DataPortalContext<TEntity, Zendenia.Data.CreateCriteria> loContext = null;

			// The entity type and operation name identify this request to the event handlers; the
			// initial result is default(TEntity).
			loContext = Zendenia.Business.DataPortalManager.NewContext<TEntity, Zendenia.Data.CreateCriteria>(
				"LogScope", "NewItem", null, criteria, default(TEntity));
			try
			{
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalInvoke(loContext);
				// Awaits work that the before-invoke handlers may have queued on the context, so
				// their Result is settled before it is checked.
				await loContext.DoTaskAsync().ConfigureAwait(false);
				// Only a None result from the before-invoke handlers lets the data portal call
				// run; otherwise the complete event still fires and the default value is returned.
				if (loContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					// The caller's runLocal flag forces the local portal; when false, the
					// configuration decides per context, and the remote portal is used only if
					// both are false.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(loContext))
					{
						// The double cast through object is needed because TEntity is generic and
						// cannot be converted directly from the portal's return type; a mismatched
						// type throws here and is caught below.
						loContext.ResultValue = (TEntity)(object) await this.DataPortalManager.LocalDataPortal.LogScopeManager.NewItemAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						loContext.ResultValue = (TEntity)(object) await this.DataPortalManager.RemoteDataPortal.LogScopeManager.NewItemAsync(criteria).ConfigureAwait(false);
					}
				}
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalInvokeComplete(loContext);
				await loContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception loEx)
			{
				// Exceptions are not rethrown; the caller receives ResultValue, which stays
				// default(TEntity) if the failure came before the data portal call assigned it.
				loContext.Exception = loEx;
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalException(loContext);
			}

			// This await runs on every path, including after a caught exception, so any work
			// queued by the exception handlers finishes before the result is returned.
			await loContext.DoTaskAsync().ConfigureAwait(false);
			return loContext.ResultValue;
		}

		/// <summary>
		/// Creates a list of new business entities.
		/// </summary>
		/// <returns></returns>
		public async Task<TList> NewItemsAsync()
		{
			Zendenia.Data.CreateCriteria loCriteria = null;

			loCriteria = Zendenia.Data.CriteriaManager.NewCreateCriteria();
			// Delegates with runLocal false, so the configuration chooses the local or remote
			// portal.
			return await this.NewItemsAsync(loCriteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Creates a list of new business entities.
		/// </summary>
		/// <param name="criteria">The criteria to be used by the operation.</param>
		/// <returns></returns>
		public async Task<TList> NewItemsAsync(Zendenia.Data.CreateCriteria criteria)
		{
			return await this.NewItemsAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Creates a list of new business entities.
		/// </summary>
		/// <param name="criteria">The criteria to be used by the operation.</param>
		/// <param name="runLocal">Specifies whether the operation runs on the local data portal.</param>
		/// <returns></returns>
		public async Task<TList> NewItemsAsync(Zendenia.Data.CreateCriteria criteria, bool runLocal)
		{
			// Same null rule as NewItemAsync: this throws directly rather than going through the
			// exception event.
			if (criteria == null) throw new ArgumentNullException("criteria");

			Zendenia.Business.DataPortalContext<TList, Zendenia.Data.CreateCriteria> loContext = null;

			loContext = Zendenia.Business.DataPortalManager.NewContext<TList, Zendenia.Data.CreateCriteria>(
				"LogScope", "NewItems", null, criteria, default(TList));
			try
			{
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalInvoke(loContext);
				await loContext.DoTaskAsync().ConfigureAwait(false);
				if (loContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(loContext))
					{
						loContext.ResultValue = (TList)(object) await this.DataPortalManager.LocalDataPortal.LogScopeManager.NewItemsAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						loContext.ResultValue = (TList)(object) await this.DataPortalManager.RemoteDataPortal.LogScopeManager.NewItemsAsync(criteria).ConfigureAwait(false);
					}
				}
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalInvokeComplete(loContext);
				await loContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception loEx)
			{
				// The exception is stored and handed to the exception event instead of being
				// rethrown; the returned list is default(TList) unless it was already assigned.
				loContext.Exception = loEx;
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalException(loContext);
			}

			// Runs on both success and failure paths, so queued handler work completes before
			// returning.
			await loContext.DoTaskAsync().ConfigureAwait(false);
			return loContext.ResultValue;
		}

		/// <summary>
		/// Gets the count number of business entities.
		/// </summary>
		/// <returns></returns>
		public async Task<long> GetItemCountAsync()
		{
			Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeField> loCriteria = null;

			loCriteria = Zendenia.Data.CriteriaManager.NewFetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeField>();
			// Uses fresh count criteria and lets the configuration choose the portal.
			return await this.GetItemCountAsync(loCriteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets the count number of business entities.
		/// </summary>
		/// <param name="criteria">The criteria to be used by the operation.</param>
		/// <returns></returns>
		public async Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeField> criteria)
		{
			return await this.GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}

		#endregion
	}
}
