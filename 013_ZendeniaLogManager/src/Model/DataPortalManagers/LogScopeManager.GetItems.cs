using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	/// <summary>
	/// Represents the manager for LogScope entities.
	/// </summary>
	/// <typeparam name="TEntity">The type of LogScope entity.</typeparam>
	/// <typeparam name="TList">The type of LogScope list.</typeparam>
	public partial class LogScopeManager<TEntity, TList> : BusinessManagerBase
		where TEntity :  Data.ILogScope
		where TList : IEnumerable<Data.ILogScope>
	{
		#region Public Methods

		/// <summary>
		/// Gets a instance of LogScope entity with the specified criteria.
		/// </summary>
		/// <param name="criteria">The specified criteria.</param>
		/// <param name="runLocal">Whether to use the local data portal.</param>
		/// <returns>
		/// The LogScope entity.
		/// </returns>
		public async Task<TEntity> GetItemAsync(FetchCriteria<LogScopeField, LogScopeRelation> criteria, bool runLocal)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			var ctx = Zendenia.Business.DataPortalManager.NewContext<TEntity, FetchCriteria<LogScopeField, LogScopeRelation>>("LogScope", "GetItem", null, criteria, default(TEntity));
			try
			{ 
				DataPortalEventManager.DataPortalInvoke(ctx);
				// Awaits any tasks queued on the context by invoke handlers before the result is
				// checked.
				await ctx.DoTaskAsync().ConfigureAwait(false);
				// The fetch runs only if the invoke handlers left the result as None; otherwise
				// the result value stays default(TEntity).
				if (ctx.Result == DataPortalResult.None)
				{ 
					// Local portal when the caller asks for it or configuration says so for this
					// context; otherwise the remote portal serves the call.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(ctx))
						ctx.ResultValue = (TEntity)await DataPortalManager.LocalDataPortal.LogScopeManager.GetItemAsync(criteria).ConfigureAwait(false);
					else
						ctx.ResultValue = (TEntity)await DataPortalManager.RemoteDataPortal.LogScopeManager.GetItemAsync(criteria).ConfigureAwait(false);
				}
				// Runs whether or not the fetch happened, so the hook must handle a default
				// result.
				OnAfterGetItem(ctx);

				DataPortalEventManager.DataPortalInvokeComplete(ctx);
				await ctx.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{ 
				// Exceptions are not rethrown: they are stored on the context and raised as an
				// event, and the caller receives whatever result value the context holds.
				ctx.Exception = ex;
				DataPortalEventManager.DataPortalException(ctx);
			}

			// This await runs on every path, including after an exception, so tasks queued by the
			// exception handlers finish before returning.
			await ctx.DoTaskAsync().ConfigureAwait(false);
			return ctx.ResultValue;
		}

		/// <summary>
		/// Gets a list of all LogScope entities.
		/// </summary>
		/// <returns>
		/// The list of LogScope entities.
		/// </returns>
		public async Task<TList> GetItemsAsync()
		{
			// A fresh list criteria with no filtering set, used to request every LogScope.
			var criteria = CriteriaManager.NewFetchListCriteria<LogScopeField, LogScopeRelation>();
			return await GetItemsAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a list of LogScope entities with the specified criteria.
		/// </summary>
		/// <param name="criteria">The specified criteria.</param>
		/// <returns>
		/// The list of LogScope entities.
		/// </returns>
		public async Task<TList> GetItemsAsync(FetchListCriteria<LogScopeField, LogScopeRelation> criteria)
		{
			return await GetItemsAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a list of LogScope entities with the specified criteria.
		/// </summary>
		/// <param name="criteria">The specified criteria.</param>
		/// <param name="runLocal">Whether to use the local data portal.</param>
		/// <returns>
		/// The list of LogScope entities.
		/// </returns>
		public async Task<TList> GetItemsAsync(FetchListCriteria<LogScopeField, LogScopeRelation> criteria, bool runLocal)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			var ctx = Zendenia.Business.DataPortalManager.NewContext<TList, FetchListCriteria<LogScopeField, LogScopeRelation>>("LogScope", "GetItems", null, criteria, default(TList));
			try
			{ 
				DataPortalEventManager.DataPortalInvoke(ctx);
				await ctx.DoTaskAsync().ConfigureAwait(false);
				// When the invoke handlers set a result, the list is not fetched and
				// default(TList) is returned.
				if (ctx.Result == DataPortalResult.None)
				{ 
					// Same routing as the single-item fetch: a true runLocal always forces the
					// local portal.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(ctx))
						ctx.ResultValue = (TList)await DataPortalManager.LocalDataPortal.LogScopeManager.GetItemsAsync(criteria).ConfigureAwait(false);
					else
						ctx.ResultValue = (TList)await DataPortalManager.RemoteDataPortal.LogScopeManager.GetItemsAsync(criteria).ConfigureAwait(false);
				}
				OnAfterGetItems(ctx);

				DataPortalEventManager.DataPortalInvokeComplete(ctx);
				await ctx.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{ 
				ctx.Exception = ex;
				DataPortalEventManager.DataPortalException(ctx);
			}

			await ctx.DoTaskAsync().ConfigureAwait(false);
			return ctx.ResultValue;
		}

		/// <summary>
		/// Creates a new LogScope entity.
		/// </summary>
		/// <param name="criteria">The specified criteria.</param>
		/// <returns>
		/// The LogScope entity.
		/// </returns>
		public async Task<TEntity> NewItemAsync(CreateCriteria criteria)
		{
			// Defaults to configuration-based routing rather than forcing the local portal.
			return await NewItemAsync(criteria, false).ConfigureAwait(false);
		}

		#endregion
	}
}
