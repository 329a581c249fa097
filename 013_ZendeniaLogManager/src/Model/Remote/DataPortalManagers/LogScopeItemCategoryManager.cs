using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using Zendenia.LogManager.Model;
using Zendenia.LogManager.Model.DataPortalManagers;
using Zendenia.LogManager.Net.Services.V1;

namespace Zendenia.LogManager.Model.Remote.DataPortalManagers
{
	/// <summary>
	/// Provides a list of LogScopeItemCategory business entities.
	/// </summary>
	public class LogScopeItemCategoryManager : ILogScopeItemCategoryManager
	{
		/// <summary>
		/// Gets or sets the client proxy object to the remote services.
		/// </summary>
		private Net.Clients.V1.Model.HttpClient ClientProxy { get; set; }
		/// <summary>
		/// Gets or sets the data portal manager for the current context.
		/// </summary>
		private IDataPortalManager DataPortalManager { get; set; }
		/// <summary>
		/// Initializes a new instance of the LogScopeItemCategoryManager class.
		/// </summary>
		/// <param name="dataPortalManager">The data portal manager with is the current context.</param>
		/// <param name="httpClient">The client proxy object to the remote services.</param>
		public LogScopeItemCategoryManager(IDataPortalManager dataPortalManager, Net.Clients.V1.Model.HttpClient httpClient)
		{
			// Both dependencies are stored as given: the data portal manager supplies the
			// factories and the import facade, and the client reaches the remote service.
			this.DataPortalManager = dataPortalManager;
			this.ClientProxy = httpClient;
		}
		/// <summary>
		/// Deletes one or more entities from the database.
		/// </summary>
		/// <param name="criteria">The selection criteria object.</param>
		/// <returns>The number of deleted entries.</returns>
		public async Task<int> DeleteAsync(DeleteCriteria<LogScopeItemCategoryField> criteria)
		{
			// The criteria are checked before any context or event exists, so a null argument
			// throws directly instead of being routed to the exception event.
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			var context = Zendenia.Business.DataPortalManager.NewContext<int, DeleteCriteria<LogScopeItemCategoryField>>("LogScopeItemCategory", "Delete", null, criteria, default(int));

			// Exceptions from the events, the remote call or the import are caught and not
			// rethrown. The caller gets whatever ResultValue held at that moment, for example 0
			// when nothing was deleted, and has to rely on the exception event to learn of the
			// failure.
			try
			{
				// Each event is followed by DoTaskAsync, so that asynchronous work queued by the
				// handlers finishes before the next step reads Result or ResultValue.
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
				{
					// The remote reply is the number of deleted entries. Complete marks that the
					// remote call actually ran, as opposed to a handler having handled it.
					context.ResultValue = await ClientProxy.LogScopeItemCategoryManager.DeleteAsync(context).ConfigureAwait(false);
					context.Result = DataPortalResult.Ok;
				}

				// The completion event fires whether or not the remote call ran, so handlers see
				// both cancelled and finished operations.
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}
			// This wait runs on both paths, so work queued by the exception handlers also finishes
			// before the value is returned.
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}
		/// <summary>
		/// Creates new instances of a business entity and assigns default values.
		/// </summary>
		/// <param name="criteria">The selection criteria object.</param>
		/// <returns>A data entity with default values.</returns>
		public async Task<ILogScopeItemCategory> NewItemAsync(CreateCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			var context = Zendenia.Business.DataPortalManager.NewContext<ILogScopeItemCategory, CreateCriteria>("LogScopeItemCategory", "NewItem", null, criteria, default(ILogScopeItemCategory));

			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
				{
					var data = await ClientProxy.LogScopeItemCategoryManager.NewItemAsync(context).ConfigureAwait(false);
					if (data != null)
					{
						// A handler may have set ResultValue before this point. In that case the
						// reply is imported into that instance instead of a new one.
						if (context.ResultValue == null)
							context.ResultValue = DataPortalManager.ResourceManager.CreateLogScopeItemCategory(null);
						// FullCopyCurrent(true) copies the server defaults into the new entity.
						DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(context.ResultValue, data, CopySettings.FullCopyCurrent(true));
					}
					else
						context.ResultValue = data;
				}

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
		/// <summary>
		/// Creates new instances of a business entity and assigns default values.
		/// </summary>
		/// <param name="criteria">The selection criteria object.</param>
		/// <returns>A data entity with default values.</returns>
		public async Task<IEnumerable<ILogScopeItemCategory>> NewItemsAsync(CreateCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			var context = Zendenia.Business.DataPortalManager.NewContext<IEnumerable<ILogScopeItemCategory>, CreateCriteria>("LogScopeItemCategory", "NewItems", null, criteria, default(IEnumerable<ILogScopeItemCategory>));

			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
				{
					var data = await ClientProxy.LogScopeItemCategoryManager.NewItemsAsync(context).ConfigureAwait(false);
					// A collection is created only when no handler supplied one, so a preset
					// collection is filled in place.
					if (context.ResultValue == null)
						context.ResultValue = DataPortalManager.ResourceManager.CreateLogScopeItemCategoryCollection();
					DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(context.ResultValue, data, CopySettings.FullCopyCurrent(true));
				}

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
		/// <summary>
		/// Selects an instance of the business entity from the database by using the specified selection criteria.
		/// </summary>
		/// <param name="criteria">The selection criteria object.</param>
		/// <returns>A data entity if selection were successful, otherwise null.</returns>
		public async Task<ILogScopeItemCategory> GetItemAsync(FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			var context = Zendenia.Business.DataPortalManager.NewContext<ILogScopeItemCategory, FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>>("LogScopeItemCategory", "GetItem", null, criteria, default(ILogScopeItemCategory));

			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
				{
					var data = await ClientProxy.LogScopeItemCategoryManager.GetItemAsync(context).ConfigureAwait(false);
					if (data != null)
					{
						if (context.ResultValue == null)
							context.ResultValue = DataPortalManager.ResourceManager.CreateLogScopeItemCategory(null);
						// KeepExisting plus state Unchanged means a fetch into an object that a
						// handler supplied does not overwrite values already present, and the
						// imported rows do not count as pending changes.
						DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(context.ResultValue, data, new CopySettings(FieldCopyOptions.All, false, DataRowState.Unchanged,
							MergeOption.None, MergeOption.None, MergeOption.None,
							DataRowFilters.Unchanged | DataRowFilters.Added | DataRowFilters.Modified));
					}
					else
						context.ResultValue = data;
				}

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
		/// <summary>
		/// Selects a list of business entities from the database by using the specified selection criteria.
		/// </summary>
		/// <param name="criteria">The selection criteria object.</param>
		/// <returns>A list of data entities that has beend fetched from the database.</returns>
		public async Task<IEnumerable<ILogScopeItemCategory>> GetItemsAsync(FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			var context = Zendenia.Business.DataPortalManager.NewContext<IEnumerable<ILogScopeItemCategory>, FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>>("LogScopeItemCategory", "GetItems", null, criteria, default(IEnumerable<ILogScopeItemCategory>));

			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
				{
					var data = await ClientProxy.LogScopeItemCategoryManager.GetItemsAsync(context).ConfigureAwait(false);
					if (context.ResultValue == null)
						context.ResultValue = DataPortalManager.ResourceManager.CreateLogScopeItemCategoryCollection();
					// The same merge rules as GetItemAsync apply, so existing entries in a preset
					// collection keep their values and fetched rows are appended unchanged.
					DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(context.ResultValue, data, new CopySettings(FieldCopyOptions.All, false, DataRowState.Unchanged,
						MergeOption.Append, MergeOption.None, MergeOption.None,
						DataRowFilters.Unchanged | DataRowFilters.Added | DataRowFilters.Modified));
				}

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
		/// <summary>
		/// Selects a number of business entities in the database by using the specified selection criteria.
		/// </summary>
		/// <param name="criteria">The selection criteria object.</param>
		/// <returns>The number of business entities found in the database.</returns>
		public async Task<long> GetItemCountAsync(FetchCountCriteria<LogScopeItemCategoryField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			var context = Zendenia.Business.DataPortalManager.NewContext<long, FetchCountCriteria<LogScopeItemCategoryField>>("LogScopeItemCategory", "GetCount", null, criteria, default(long));

			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
				{
					// The count is returned as a long. Result is left as the handlers set it.
					context.ResultValue = await ClientProxy.LogScopeItemCategoryManager.GetItemCountAsync(context).ConfigureAwait(false);
				}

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
		/// <summary>
		/// Saves the current instance in the database.
		/// </summary>
		/// <param name="context">The data portal context object.</param>
		/// <returns>The saved instance.</returns>
		public async Task<ILogScopeItemCategory> SaveItemAsync(SaveContext<ILogScopeItemCategory> context)
		{
			// The save context is required. Its entity is the object that server values are
			// imported into.
			if (context == null)
				throw new ArgumentNullException("context");

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewSaveItemContext<ILogScopeItemCategory>("LogScopeItemCategory", null, context);

			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				// Handlers raised by DataPortalInvoke may change Result; the remote save runs only
				// while it is still Success, so a handler can cancel or take over the save.
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					var data = await ClientProxy.LogScopeItemCategoryManager.SaveItemAsync(dataPortalContext).ConfigureAwait(false);
					if (data != null)
					{
						// Server values overwrite local ones here, and rows that are added,
						// modified or deleted are included, so the saved object takes on the keys
						// and values the server assigned.
						DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(dataPortalContext.ResultValue, data, new CopySettings(FieldCopyOptions.All, false, null,
							MergeOption.Merge, MergeOption.Merge, MergeOption.Merge,
							DataRowFilters.Added | DataRowFilters.Modified | DataRowFilters.Deleted));
						// Change tracking is reset only after the import, so the object ends up
						// marked as matching the server. Reversing the two steps would leave the
						// imported values marked as changed.
						DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.AcceptChanges(dataPortalContext.ResultValue);
					}	
					else
					{
						// A null reply from the service turns the whole result into null, even
						// though the caller passed in an object.
						dataPortalContext.ResultValue = null;
					}
					dataPortalContext.Result = DataPortalResult.Ok;
				}

				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}
			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}
		/// <summary>
		/// Saves the current instance in the database.
		/// </summary>
		/// <param name="context">The data portal context object.</param>
		/// <returns>The saved instance.</returns>
		public async Task<IEnumerable<ILogScopeItemCategory>> SaveItemsAsync(SaveContext<IEnumerable<ILogScopeItemCategory>> context)
		{
			if (context == null)
				throw new ArgumentNullException("context");

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewSaveContext<IEnumerable<ILogScopeItemCategory>>("LogScopeItemCategory", "SaveItems", null, context);

			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					var data = await ClientProxy.LogScopeItemCategoryManager.SaveItemsAsync(dataPortalContext).ConfigureAwait(false);
					// Only keys and server-maintained fields are copied back for a list save, so
					// other values edited locally in the collection are not replaced by the reply.
					DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(dataPortalContext.ResultValue, data, new CopySettings(FieldCopyOptions.PrimaryKeys | FieldCopyOptions.AutomaticFields, false, null,
						MergeOption.Merge, MergeOption.Merge, MergeOption.Merge,
						DataRowFilters.Added | DataRowFilters.Modified | DataRowFilters.Deleted));
					// Change tracking is reset across the whole collection once the import has
					// merged the server keys.
					DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.AcceptChanges(dataPortalContext.ResultValue);
					dataPortalContext.Result = DataPortalResult.Ok;
				}

				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}
			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}
		/// <summary>
		/// Executes a custom command.
		/// </summary>
		/// <param name="criteria">The selection criteria object.</param>
		/// <returns>The command result.</returns>
		public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			var context = Zendenia.Business.DataPortalManager.NewContext<CommandCriteria>("LogScopeItemCategory", "Execute", null, criteria);

			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
				{
					// The command criteria object returned by the service becomes the result and
					// carries the command output back to the caller.
					context.ResultValue = await ClientProxy.LogScopeItemCategoryManager.ExecuteAsync(context).ConfigureAwait(false);
					context.Result = DataPortalResult.Ok;
				}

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
	}
}
