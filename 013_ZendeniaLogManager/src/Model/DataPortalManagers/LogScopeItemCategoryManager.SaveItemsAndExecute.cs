/*
 * Routes batch saves and command executions for log scope item categories through a data portal
 * pipeline. Each call builds a context and raises the invoke event, so handlers can supply a
 * result first. If none did, it calls the local or remote data portal manager, then raises the
 * completion event and returns the context's result value. Exceptions are caught, stored on the
 * context and passed to the exception event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
    public partial class LogScopeItemCategoryManager<TEntity, TList> : BusinessManagerBase
        where TEntity : ILogScopeItemCategory
        where TList : IEnumerable<ILogScopeItemCategory>
    {
        #region Methods

        public async Task<TList> SaveItemsAsync(TList items, SaveSettings settings = null, bool runLocal = false)
        {
            // The list is wrapped as a plain enumerable of categories, so the portal managers get
            // one shape whatever TList is.
            var saveContext = new SaveContext<System.Collections.Generic.IEnumerable<ILogScopeItemCategory>>
            {
                Item = items,
                Settings = settings
            };
            var context = Zendenia.Business.DataPortalManager.NewContext<TList, SaveContext<System.Collections.Generic.IEnumerable<ILogScopeItemCategory>>>("LogScopeItemCategory", "SaveItems", null, saveContext, items);
            try
            {
                // Handlers notified here may set context.Result, and awaiting DoTaskAsync lets any
                // work they queued finish before the check below.
                DataPortalEventManager.DataPortalInvoke(context);

                await context.DoTaskAsync().ConfigureAwait(false);
                // A Result other than None means a handler already answered, so the portal call is
                // skipped and ResultValue stays whatever the handler left.
                if (context.Result == DataPortalResult.None)
                {
                    // Passing runLocal as true forces the local portal; otherwise the
                    // configuration decides for this context.
                    if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
                        context.ResultValue = (TList)(object)await this.DataPortalManager.LocalDataPortal.LogScopeItemCategoryManager.SaveItemsAsync(saveContext).ConfigureAwait(false);
                    else
                        context.ResultValue = (TList)(object)await this.DataPortalManager.RemoteDataPortal.LogScopeItemCategoryManager.SaveItemsAsync(saveContext).ConfigureAwait(false);
                    // Result becomes Ok only after the portal call returns.
                    context.Result = DataPortalResult.Ok;
                }
                DataPortalEventManager.DataPortalInvokeComplete(context);
                await context.DoTaskAsync().ConfigureAwait(false);
            }
            catch (Exception x)
            {
                context.Exception = x;
                DataPortalEventManager.DataPortalException(context);
            }
            // This is awaited again after the try block, so tasks queued by exception handlers
            // complete before ResultValue is read.
            await context.DoTaskAsync().ConfigureAwait(false);
            var returnValue = context.ResultValue;
            return returnValue;
        }
        public async Task<CommandCriteria> ExecuteAsync(string commandId, ParameterCollection parameters)
        {
            var criteria = CriteriaManager.NewCommandCriteria(commandId, parameters);
            // This overload always passes runLocal as false, leaving the local or remote choice to
            // the configuration.
            var returnValue = await ExecuteAsync(criteria, false).ConfigureAwait(false);
            return returnValue;
        }
        public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria, bool runLocal = false)
        {
            if (criteria == null) throw new ArgumentNullException("criteria");

            var context = Zendenia.Business.DataPortalManager.NewContext<CommandCriteria>(
                "LogScopeItemCategory", "Execute", null, criteria);

            try
            {
                DataPortalEventManager.DataPortalInvoke(context);

                await context.DoTaskAsync().ConfigureAwait(false);
                if (context.Result == DataPortalResult.None)
                {
                    // Unlike SaveItemsAsync, this path never sets Result to Ok after the portal
                    // call.
                    if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
                        context.ResultValue = await this.DataPortalManager.LocalDataPortal.LogScopeItemCategoryManager.ExecuteAsync(criteria).ConfigureAwait(false);
                    else
                        context.ResultValue = await this.DataPortalManager.RemoteDataPortal.LogScopeItemCategoryManager.ExecuteAsync(criteria).ConfigureAwait(false);
                }
                DataPortalEventManager.DataPortalInvokeComplete(context);
                await context.DoTaskAsync().ConfigureAwait(false);
            }
            catch (Exception x)
            {
                context.Exception = x;
                DataPortalEventManager.DataPortalException(context);
            }
            await context.DoTaskAsync().ConfigureAwait(false);
            var returnValue = context.ResultValue;
            return returnValue;
        }

        #endregion
    }
}
