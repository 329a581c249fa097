/*
 * Routes LogScopeItem command execution and batch saves through the data portal pipeline. Each
 * call builds a context, raises the invoke event and awaits the context's pending tasks. Only if
 * nothing has set a result does it dispatch to the local or remote portal's LogScopeItemManager.
 * Exceptions are stored on the context, reported through the exception event and not rethrown
 * here, so callers receive whatever ResultValue holds.
 */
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
			// Passes runLocal as false, so the configuration decides whether the command runs
			// locally or remotely.
			var result = await ExecuteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria)
		{
			var result = await ExecuteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria, bool runLocal)
		{
			if (criteria == null) throw new ArgumentNullException("criteria");
			var context = Zendenia.Business.DataPortalManager.NewContext<CommandCriteria>("LogScopeItem", "Execute", null, criteria);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				// A handler may set Result during invoke, and any value other than None skips the
				// portal call and keeps that handler's ResultValue.
				if (context.Result == Business.DataPortalResult.None)
				{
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
			// Awaiting again after the try/catch lets tasks queued by the exception event finish
			// before returning.
			await context.DoTaskAsync().ConfigureAwait(false);
			// After a failure this is whatever ResultValue held, possibly null.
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
		public async Task<TList> SaveItemsAsync(TList items, SaveSettings settings, bool runLocal)
		{
			// The items and settings are wrapped together so the portal receives them as one
			// object.
			var saveContext = new SaveContext<IEnumerable<ILogScopeItem>>();
			saveContext.Item = items;
			saveContext.Settings = settings;
			var context = Zendenia.Business.DataPortalManager.NewContext<TList, SaveContext<IEnumerable<ILogScopeItem>>>("LogScopeItem", "SaveItems", null, saveContext, items);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				OnBeforeSaveItems(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == Business.DataPortalResult.None)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
						context.ResultValue = (TList)await DataPortalManager.LocalDataPortal.LogScopeItemManager.SaveItemsAsync(saveContext).ConfigureAwait(false);
					else
						context.ResultValue = (TList)await DataPortalManager.RemoteDataPortal.LogScopeItemManager.SaveItemsAsync(saveContext).ConfigureAwait(false);
					// Ok is set only after a portal save; a Result set earlier by a handler is
					// left unchanged.
					context.Result = Business.DataPortalResult.Ok;
				};
				// Runs whether the save went through the portal or was skipped, and before the
				// completion event.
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
