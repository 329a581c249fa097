/*
 * Forwards each LogScopeItem data portal operation (delete, create, fetch, count, save and command
 * execution) to a remote HTTP client. Every method runs the same sequence: reject a null argument,
 * build a data portal context, raise the invoke event, and await any tasks queued on the context.
 * The remote service is called only if no handler has changed the context's Result from None.
 * Afterwards the completion event is raised, or on an exception the exception event. Remote
 * entities are copied into local objects obtained from the resource manager, with copy settings
 * that differ between create, fetch and save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using Zendenia.LogManager.Net.Clients.V1.Model;
using DataRowState = Zendenia.Data.DataRowState;

namespace Zendenia.LogManager.Model.Remote.DataPortalManagers
{
    /// <summary>
    /// Implements the ILogScopeItemManager contract by sending every operation through ClientProxy
    /// rather than a local store. Returned items are built and filled through DataPortalManager.
    /// </summary>
    public class LogScopeItemManager : Zendenia.LogManager.Model.DataPortalManagers.ILogScopeItemManager
    {
		#region Properties

		/// <summary>
		/// Typed HTTP client whose LogScopeItemManager member performs each remote call; assigned
		/// once in the constructor.
		/// </summary>
		private Zendenia.LogManager.Net.Clients.V1.Model.HttpClient ClientProxy { get; set; }
		/// <summary>
		/// Provides the ResourceManager that creates empty LogScopeItem entities and collections,
		/// and the GenericEntityFacade that imports remote data into them and accepts changes.
		/// </summary>
		private IDataPortalManager DataPortalManager { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Neither argument is checked for null here, so a null one only fails once an operation
		/// reaches the remote call or the import.
		/// </summary>
		public LogScopeItemManager(IDataPortalManager dataPortalManager, Zendenia.LogManager.Net.Clients.V1.Model.HttpClient httpClient)
		{
            this.DataPortalManager = dataPortalManager;
            this.ClientProxy = httpClient;
		}

		#endregion

        #region Methods

        /// <summary>
        /// Returns the count reported by the remote delete, or whatever a DataPortalInvoke handler
        /// left in ResultValue if it already set Result. For example, a handler that sets Result
        /// and puts 2 in ResultValue makes this return 2 without any remote call.
        /// </summary>
        public async Task<int> DeleteAsync(DeleteCriteria<LogScopeItemField> criteria)
        {
			int resultValue = default(int);

			if (criteria == null)
                throw new ArgumentNullException("criteria");
            // The context has no parent and starts with ResultValue 0, so 0 is returned if neither
            // a handler nor the remote call replaces it.
            var context = Zendenia.Business.DataPortalManager.NewContext<int, DeleteCriteria<LogScopeItemField>>("LogScopeItem", "Delete", null, criteria, default(int));
            try
            {
                // Handlers may answer the request themselves by changing context.Result. Awaiting
                // DoTaskAsync lets work they queued on the context finish before Result is
                // inspected.
                DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				// Result still being None means no handler took the call, so the remote service is
				// used.
				if (context.Result == DataPortalResult.None)
                {
					context.ResultValue = await ClientProxy.LogScopeItemManager.DeleteAsync(context).ConfigureAwait(false);
                    context.Result = DataPortalResult.Ok;
                }
                DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // The exception is stored on the context and passed to DataPortalException instead
                // of being rethrown here. The caller then gets whatever ResultValue held when the
                // failure happened, for example 0 if nothing had been set.
                context.Exception = ex;
                DataPortalEventManager.DataPortalException(context);
            }
			// Runs on both the success path and the failure path, so tasks queued by completion or
			// exception handlers finish before ResultValue is read.
			await context.DoTaskAsync().ConfigureAwait(false);
			resultValue = context.ResultValue;
			return resultValue;
        }

        /// <summary>
        /// Asks the remote service for a new item and copies it into a local entity that is marked
        /// Added.
        /// </summary>
        public async Task<ILogScopeItem> NewItemAsync(CreateCriteria criteria)
        {
			ILogScopeItem resultValue = default(Zendenia.LogManager.Data.ILogScopeItem);

            if (criteria == null)
                throw new ArgumentNullException("criteria");
            var context = Zendenia.Business.DataPortalManager.NewContext<ILogScopeItem, CreateCriteria>("LogScopeItem", "NewItem", null, criteria, default(ILogScopeItem));
            try
            {
                DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
                {
					var response = await ClientProxy.LogScopeItemManager.NewItemAsync(context).ConfigureAwait(false);
					// A null response sets the result to null, replacing any item a handler had
					// already placed in ResultValue.
					if (response != null)
					{
						// A handler may supply the target entity in advance. A fresh Unchanged
						// entity is created only when it did not.
						if (context.ResultValue == null)
							context.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItem(DataRowState.Unchanged);
						// FullCopyCurrent with DataRowState.Added gives the copied item the Added
						// state. Fetched items below are imported as Unchanged instead.
						this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(context.ResultValue, response, Zendenia.Data.CopySettings.FullCopyCurrent(true, DataRowState.Added));
					}
					else
					{
						context.ResultValue = response;
					}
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
			resultValue = context.ResultValue;
			return resultValue;
        }

        /// <summary>
        /// Collection form of NewItemAsync: remote items are imported into one LogScopeItem
        /// collection as Added.
        /// </summary>
        public async Task<IEnumerable<ILogScopeItem>> NewItemsAsync(CreateCriteria criteria)
        {
			IEnumerable<ILogScopeItem> resultValue = default(IEnumerable<ILogScopeItem>);

            if (criteria == null)
                throw new ArgumentNullException("criteria");
            var context = Zendenia.Business.DataPortalManager.NewContext<IEnumerable<ILogScopeItem>, CreateCriteria>("LogScopeItem", "NewItems", null, criteria, default(IEnumerable<ILogScopeItem>));
            try
            {
                DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
                {
					var response = await ClientProxy.LogScopeItemManager.NewItemsAsync(context).ConfigureAwait(false);
					// No null check is made on the response here. A collection is created if none
					// is present, and Import receives the response exactly as returned.
					if (context.ResultValue == null)
						context.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();
					this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(context.ResultValue, response, Zendenia.Data.CopySettings.FullCopyCurrent(true, DataRowState.Added));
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
			resultValue = context.ResultValue;
			return resultValue;
        }

        /// <summary>
        /// Fetches one item by criteria. The remote result is copied into a local entity, and a
        /// null response gives a null result.
        /// </summary>
        public async Task<ILogScopeItem> GetItemAsync(FetchCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
        {
			ILogScopeItem resultValue = default(Zendenia.LogManager.Data.ILogScopeItem);

            if (criteria == null)
                throw new ArgumentNullException("criteria");
            var context = Zendenia.Business.DataPortalManager.NewContext<ILogScopeItem, FetchCriteria<LogScopeItemField, LogScopeItemRelation>>("LogScopeItem", "GetItem", null, criteria, default(ILogScopeItem));
            try
            {
                DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
                {
					var response = await ClientProxy.LogScopeItemManager.GetItemAsync(context).ConfigureAwait(false);
					if (response != null)
					{
						if (context.ResultValue == null)
							context.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItem(DataRowState.Unchanged);
						// Copies all fields with MergeOption.Append for every merge option and the
						// Unchanged row state, so the fetched item starts with no pending changes.
						this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(context.ResultValue, response, new Zendenia.Data.CopySettings(FieldCopyOptions.All, false, DataRowState.Unchanged, MergeOption.Append, MergeOption.Append, MergeOption.Append, DataRowFilters.All));
					}
					else
					{
						context.ResultValue = response;
					}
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
			resultValue = context.ResultValue;
			return resultValue;
        }

        /// <summary>
        /// Fetches a list matching the criteria into a LogScopeItem collection.
        /// </summary>
        public async Task<IEnumerable<ILogScopeItem>> GetItemsAsync(FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
        {
			IEnumerable<ILogScopeItem> resultValue = default(IEnumerable<ILogScopeItem>);

            if (criteria == null)
                throw new ArgumentNullException("criteria");
            var context = Zendenia.Business.DataPortalManager.NewContext<IEnumerable<ILogScopeItem>, FetchListCriteria<LogScopeItemField, LogScopeItemRelation>>("LogScopeItem", "GetItems", null, criteria, default(IEnumerable<ILogScopeItem>));
            try
            {
                DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
                {
					var response = await ClientProxy.LogScopeItemManager.GetItemsAsync(context).ConfigureAwait(false);
					if (context.ResultValue == null)
						context.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();
					// Uses the same settings as GetItemAsync, applied to the whole collection.
					// Rows a handler already placed in ResultValue are merged with
					// MergeOption.Append instead of being discarded.
					this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(context.ResultValue, response, new Zendenia.Data.CopySettings(FieldCopyOptions.All, false, DataRowState.Unchanged, MergeOption.Append, MergeOption.Append, MergeOption.Append, DataRowFilters.All));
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
			resultValue = context.ResultValue;
			return resultValue;
        }

        /// <summary>
        /// Returns the remote count of rows matching the criteria as a long, or 0 if neither a
        /// handler nor the remote call sets it.
        /// </summary>
        public async Task<long> GetItemCountAsync(FetchCountCriteria<LogScopeItemField> criteria)
        {
			long resultValue = default(long);

            if (criteria == null)
                throw new ArgumentNullException("criteria");
            // Registered under the operation name "GetCount", which is the name handlers receive,
            // not "GetItemCount".
            var context = Zendenia.Business.DataPortalManager.NewContext<long, FetchCountCriteria<LogScopeItemField>>("LogScopeItem", "GetCount", null, criteria, default(long));
            try
            {
                DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
                {
					context.ResultValue = await ClientProxy.LogScopeItemManager.GetItemCountAsync(context).ConfigureAwait(false);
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
			resultValue = context.ResultValue;
			return resultValue;
        }

        /// <summary>
        /// Inside this method the local named criteria holds the data portal context, while the
        /// parameter named context is the caller's save request.
        /// </summary>
        public async Task<ILogScopeItem> SaveItemAsync(SaveContext<ILogScopeItem> context)
        {
			ILogScopeItem resultValue = default(Zendenia.LogManager.Data.ILogScopeItem);

            if (context == null)
                throw new ArgumentNullException("context");
            // NewSaveItemContext receives no operation name, unlike NewSaveContext in
            // SaveItemsAsync, which passes "SaveItems".
            var criteria = Zendenia.Business.DataPortalManager.NewSaveItemContext<ILogScopeItem>("LogScopeItem", null, context);
            try
            {
                DataPortalEventManager.DataPortalInvoke(criteria);
				await criteria.DoTaskAsync().ConfigureAwait(false);
				if (criteria.Result == DataPortalResult.None)
                {
					ILogScopeItem response = await ClientProxy.LogScopeItemManager.SaveItemAsync(criteria).ConfigureAwait(false);
					if (response != null)
					{
						// Merges the server's copy back into the item in criteria.ResultValue,
						// with Merge for all three options. Only rows that are Added, Modified or
						// Deleted are included. AcceptChanges then clears their pending state.
						this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(criteria.ResultValue, response, new Zendenia.Data.CopySettings(FieldCopyOptions.All, false, null, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, DataRowFilters.Added | DataRowFilters.Modified | DataRowFilters.Deleted));
						this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.AcceptChanges(criteria.ResultValue);
					}
					else
					{
						// A null response from the server clears the result, so the caller gets
						// null instead of the item it submitted.
						criteria.ResultValue = null;
					}
                    criteria.Result = DataPortalResult.Ok;
                }
                DataPortalEventManager.DataPortalInvokeComplete(criteria);
				await criteria.DoTaskAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                criteria.Exception = ex;
                DataPortalEventManager.DataPortalException(criteria);
            }
			await criteria.DoTaskAsync().ConfigureAwait(false);
			resultValue = criteria.ResultValue;
			return resultValue;
        }

        /// <summary>
        /// Saves a batch of items in one remote call and merges the server's answer back into the
        /// local collection.
        /// </summary>
        public async Task<IEnumerable<ILogScopeItem>> SaveItemsAsync(SaveContext<IEnumerable<ILogScopeItem>> context)
        {
			IEnumerable<ILogScopeItem> resultValue = default(IEnumerable<ILogScopeItem>);

            if (context == null)
                throw new ArgumentNullException("context");
            var criteria = Zendenia.Business.DataPortalManager.NewSaveContext<IEnumerable<ILogScopeItem>>("LogScopeItem", "SaveItems", null, context);
            try
            {
                DataPortalEventManager.DataPortalInvoke(criteria);
				await criteria.DoTaskAsync().ConfigureAwait(false);
				if (criteria.Result == DataPortalResult.None)
                {
					IEnumerable<ILogScopeItem> response = await ClientProxy.LogScopeItemManager.SaveItemsAsync(criteria).ConfigureAwait(false);
					// Only primary keys and automatic non-primary-key fields are copied back for a
					// batch, unlike the all-field copy in SaveItemAsync. Import and AcceptChanges
					// run on the response as returned, with no null check.
					this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(criteria.ResultValue, response, new Zendenia.Data.CopySettings(FieldCopyOptions.PrimaryKeys | FieldCopyOptions.AutomaticNonPrimaryKeys, false, null, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, DataRowFilters.Added | DataRowFilters.Modified | DataRowFilters.Deleted));
					this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.AcceptChanges(criteria.ResultValue);
                    criteria.Result = DataPortalResult.Ok;
                }
                DataPortalEventManager.DataPortalInvokeComplete(criteria);
				await criteria.DoTaskAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                criteria.Exception = ex;
                DataPortalEventManager.DataPortalException(criteria);
            }
			await criteria.DoTaskAsync().ConfigureAwait(false);
			resultValue = criteria.ResultValue;
			return resultValue;
        }

        /// <summary>
        /// Sends a command to the remote service and returns the CommandCriteria the service hands
        /// back, not the argument passed in.
        /// </summary>
        public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria)
        {
			CommandCriteria resultValue = default(Zendenia.Data.CommandCriteria);

            if (criteria == null)
                throw new ArgumentNullException("criteria");
            var context = Zendenia.Business.DataPortalManager.NewContext<CommandCriteria>("LogScopeItem", "Execute", null, criteria);
            try
            {
                DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == DataPortalResult.None)
                {
					context.ResultValue = await ClientProxy.LogScopeItemManager.ExecuteAsync(context).ConfigureAwait(false);
                    // Result is set to Ok only when the remote call returns without throwing. A
                    // handler that answered earlier keeps its own Result.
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
			resultValue = context.ResultValue;
			return resultValue;
        }

		#endregion
	}
}
