using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using Zendenia.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	#region LogScopeItemManager

	public partial class LogScopeItemManager<TEntity, TList> : BusinessManagerBase
					where TEntity : ILogScopeItem
					where TList : IEnumerable<ILogScopeItem>
	{
		#region Execute

		public async Task<CommandCriteria> ExecuteAsync(string commandId, ParameterCollection parameters)
		{
			var criteria = CriteriaManager.NewCommandCriteria(commandId, parameters);
			var result = await ExecuteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria)
		{
			var result = await ExecuteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Runs the command through the data portal. Handlers raised by DataPortalInvoke can
		/// complete the call themselves by setting a result other than None; in that case the data
		/// service is skipped and their ResultValue is returned.
		/// </summary>
		public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria, bool runLocal)
		{
			if (criteria == null) throw new ArgumentNullException("criteria");
			var context = DataPortalContextManager.NewContext<CommandCriteria>("LogScopeItem", "Execute", criteria);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == Business.DataPortalResult.None)
				{
					// A true runLocal argument forces the local data service. When it is false,
					// the configuration decides for this context.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
						context.ResultValue = await DataPortalManager.LocalDataPortal.LogScopeItemManager.ExecuteAsync(criteria).ConfigureAwait(false);
					else
						context.ResultValue = await DataPortalManager.RemoteDataPortal.LogScopeItemManager.ExecuteAsync(criteria).ConfigureAwait(false);
				};
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}
			// This await runs after both the normal path and the catch block, so tasks queued by
			// exception handlers are also awaited. An exception is recorded on the context and
			// reported, not rethrown, so callers get whatever ResultValue holds at that point.
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion
		#region FetchList

		/// <summary>
		/// Create a new collection populated with list items from the data source.
		/// </summary>
		/// <param name="logScopeId">Primary key column value from the current entity.</param>
		/// <returns>
		/// A List of LogScopeItem objects loaded from the database.
		/// </returns>
		public async Task<TList> FetchListAsync(System.Nullable<int> serverConnectionId, long logScopeId, System.Nullable<EventType> eventType, string category, string message, System.Nullable<int> rowCount)
		{
			// Every argument except logScopeId is optional. A null number or a null or empty
			// string adds no filter for that field, so passing only logScopeId returns every entry
			// in the scope.
			var criteria = CriteriaManager.NewFetchListCriteria<LogScopeItemField, LogScopeItemRelation>();
			if (serverConnectionId != null)
			{
			criteria.Filter.Add(LogScopeItemField.ServerConnectionId, serverConnectionId.Value);
			};
			criteria.Filter.Add(LogScopeItemField.LogScopeId, logScopeId);
			if (eventType != null)
			{
			criteria.Filter.Add(LogScopeItemField.EventType, eventType.Value);
			};
			if (!(String.IsNullOrEmpty(category)))
			{
			criteria.Filter.Add(LogScopeItemField.Category, category);
			};
			if (!(String.IsNullOrEmpty(message)))
			{
			criteria.Filter.Add(LogScopeItemField.Message, message);
			};
			// With rowCount null, the criteria keep their default row count.
			if (rowCount != null)
			{
			criteria.RowCount = rowCount.Value;
			};
			var list = await FetchListAsync(criteria).ConfigureAwait(false);
			return list;
		}
		
		/// <summary>
		/// Create a new collection populated with list items from the data source.
		/// </summary>
		/// <param name="criteria">Defines the filter and the parent and child relations that need to be fetched with the primary entity.</param>
		/// <returns>
		/// A List of LogScopeItem objects loaded from the database.
		/// </returns>
		public async Task<TList> FetchListAsync(FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{
			if (criteria == null) throw new ArgumentNullException("criteria");
			var list = await InternalFetchList(criteria).ConfigureAwait(false);
			// The fetch-done notification runs before OnListFetched, and each may replace the
			// list. The list returned is the one after both steps.
			list = NotifyFetchListDone(list);
			list = OnListFetched(list, criteria);
			return list;
		}

		/// <summary>
		/// Unlike ExecuteAsync and SaveItemsAsync, this has no catch block, so an exception from
		/// the handlers or the data service reaches the caller of FetchListAsync.
		/// </summary>
		internal async Task<TList> InternalFetchList(FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{
			var context = DataPortalContextManager.NewFetchListContext("LogScopeItem", "FetchList", criteria);
			DataPortalEventManager.DataPortalInvoke(context);
			await context.DoTaskAsync().ConfigureAwait(false);
			if (context.Result == Business.DataPortalResult.None)
			{
				// The criteria carry their own RunLocal flag here, in place of a method argument.
				if (criteria.RunLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
					context.ResultValue = await DataPortalManager.LocalDataPortal.LogScopeItemManager.FetchListAsync(criteria).ConfigureAwait(false);
				else
					context.ResultValue = await DataPortalManager.RemoteDataPortal.LogScopeItemManager.FetchListAsync(criteria).ConfigureAwait(false);
			};
			DataPortalEventManager.DataPortalInvokeComplete(context);
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion
		#region SaveItems

		/// <summary>
		/// Synchronizes all changed object in the list with the data source.
		/// </summary>
		/// <returns>
		/// A List of LogScopeItem including updated values.
		/// </returns>
		public async Task<TList> SaveItemsAsync(TList items)
		{
			// Passing null settings here leaves the choice of save behavior to the data service.
			return await SaveItemsAsync(items, null);
		}

		/// <summary>
		/// Synchronizes all changed object in the list with the data source.
		/// </summary>
		/// <param name="settings">
		/// The SaveSettings to be used when updating the collection.
		/// </param>
		/// <returns>
		/// A List of LogScopeItem including updated values.
		/// </returns>
		/// <remarks>
		/// Normally, this overload of the SaveItems method relies on entities instead of the 
		/// same named method defined in the entities collection class to save all changes.
		/// This approach provides better performance, when left out, 
		/// the SaveItems method defined for the individual entities will save the changes.
		/// </remarks>
		public async Task<TList> SaveItemsAsync(TList items, SaveSettings settings)
		{
			return await SaveItemsAsync(items, settings, false);
		}

		/// <summary>
		/// Synchronizes all changed object in the list with the data source.
		/// </summary>
		/// <param name="settings">
		/// The SaveSettings to be used when updating the collection.
		/// </param>
		/// <param name="runLocal">
		/// Indicates if the code will be run locally instead of invoking run-time configuration.
		/// </param>
		/// <returns>
		/// A List of LogScopeItem including updated values.
		/// </returns>
		/// <remarks>
		/// Normally, this overload of the SaveItems method relies on entities instead of the 
		/// same named method defined in the entities collection class to save all changes.
		/// This approach provides better performance, when left out, 
		/// the SaveItems method defined for the individual entities will save the changes.
		/// </remarks>
		public async Task<TList> SaveItemsAsync(TList items, SaveSettings settings, bool runLocal)
		{
			// The save context holds the items and settings that go to the data service. The
			// portal context wraps it so event handlers see the same items.
			var saveContext = new SaveContext<IEnumerable<ILogScopeItem>>();
			saveContext.Item = items;
			saveContext.Settings = settings;
			var context = DataPortalContextManager.NewSaveContext<TList, IEnumerable<ILogScopeItem>>("LogScopeItem", "SaveItems", saveContext, items);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				// OnBeforeSaveItems runs after the invoke event and before the queued tasks are
				// awaited, so it can still set Result and stop the call to the data service.
				OnBeforeSaveItems(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == Business.DataPortalResult.None)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
						context.ResultValue = (TList)await DataPortalManager.LocalDataPortal.LogScopeItemManager.SaveItemsAsync(saveContext).ConfigureAwait(false);
					else
						context.ResultValue = (TList)await DataPortalManager.RemoteDataPortal.LogScopeItemManager.SaveItemsAsync(saveContext).ConfigureAwait(false);
					// Success is set only when the data service was called. A result that handlers
					// set beforehand is kept as it is.
					context.Result = Business.DataPortalResult.Success;
				};
				// OnAfterSaveItems runs whether the save went to a data service or was handled by
				// event handlers. It is skipped when an exception is thrown.
				OnAfterSaveItems(context);
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion
	}

	#endregion
}
