/*
 * Saves log scopes, either one item or a list, through a data portal pipeline. Each save wraps its
 * input in a save context and builds a data portal context. It then raises the invoke event and
 * the before-hook, and calls the local or remote portal only when no earlier step set a result.
 * The after-hook and the completion event follow. The command method only builds criteria and
 * passes them to another ExecuteAsync overload.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
    public partial class LogScopeManager<TEntity, TList> : BusinessManagerBase where TEntity : ILogScope where TList : System.Collections.Generic.IEnumerable<ILogScope>
    {
        #region Methods - Commands

        public async Task<CommandCriteria> ExecuteAsync(string commandId, ParameterCollection parameters)
        {
            var criteria = CriteriaManager.NewCommandCriteria(commandId, parameters);
            // Passes false as the second argument along with the new criteria.
            return await ExecuteAsync(criteria, false).ConfigureAwait(false);
        }

        #endregion
        #region Methods - Database

        public async Task<TEntity> SaveItemAsync(TEntity item, SaveSettings settings, bool runLocal)
        {
            // The entity goes into the save context as an ILogScope, so the portal receives the
            // interface type and its result is cast back to TEntity.
            var saveContext = new SaveContext<ILogScope>() { Item = item, Settings = settings };
            var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext<TEntity, SaveContext<ILogScope>>("LogScope", "SaveItem", null, saveContext, item);

            try
            {
                DataPortalEventManager.DataPortalInvoke(dataPortalContext);
                OnBeforeSaveItem(dataPortalContext);

                // DoTaskAsync is awaited before the result check, after the completion event, and
                // once more after the catch, so it also runs on the failure path.
                await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
                // A hook or event handler that sets Result causes the portal call to be skipped,
                // and its ResultValue is kept.
                if (dataPortalContext.Result == DataPortalResult.None)
                {
                    // Passing runLocal as true forces the local portal; otherwise the
                    // configuration decides for this context.
                    if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(dataPortalContext))
                        dataPortalContext.ResultValue = (TEntity)await DataPortalManager.LocalDataPortal.LogScopeManager.SaveItemAsync(saveContext).ConfigureAwait(false);
                    else
                        dataPortalContext.ResultValue = (TEntity)await DataPortalManager.RemoteDataPortal.LogScopeManager.SaveItemAsync(saveContext).ConfigureAwait(false);

                    dataPortalContext.Result = DataPortalResult.Ok;
                }

                OnAfterSaveItem(dataPortalContext);
                DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
                await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // The exception is stored on the context and reported through the exception event,
                // and this method does not rethrow it.
                dataPortalContext.Exception = e;
                DataPortalEventManager.DataPortalException(dataPortalContext);
            }

            await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
            // After a failure this returns whatever ResultValue held, which can be the default
            // when the portal call never assigned it.
            return dataPortalContext.ResultValue;
        }
        public async Task<TList> SaveItemsAsync(TList items)
        {
            // Uses no settings and lets the configuration pick the local or remote portal.
            return await SaveItemsAsync(items, null, false).ConfigureAwait(false);
        }
        public async Task<TList> SaveItemsAsync(TList items, SaveSettings settings)
        {
            return await SaveItemsAsync(items, settings, false).ConfigureAwait(false);
        }
        public async Task<TList> SaveItemsAsync(TList items, SaveMode mode)
        {
            // The settings set only Mode, leaving every other setting at its default.
            var settings = new SaveSettings() { Mode = mode };
            return await SaveItemsAsync(items, settings, false).ConfigureAwait(false);
        }
        public async Task<TList> SaveItemsAsync(TList items, SaveSettings settings, bool runLocal)
        {
            // Follows the same steps as SaveItemAsync, but under the SaveItems operation and with
            // the whole list passed as one enumerable.
            var saveContext = new SaveContext<IEnumerable<ILogScope>>() { Item = items, Settings = settings };
            var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext<TList, SaveContext<IEnumerable<ILogScope>>>("LogScope", "SaveItems", null, saveContext, items);

            try
            {
                DataPortalEventManager.DataPortalInvoke(dataPortalContext);
                OnBeforeSaveItems(dataPortalContext);

                await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
                if (dataPortalContext.Result == DataPortalResult.None)
                {
                    if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(dataPortalContext))
                        dataPortalContext.ResultValue = (TList)await DataPortalManager.LocalDataPortal.LogScopeManager.SaveItemsAsync(saveContext).ConfigureAwait(false);
                    else
                        dataPortalContext.ResultValue = (TList)await DataPortalManager.RemoteDataPortal.LogScopeManager.SaveItemsAsync(saveContext).ConfigureAwait(false);

                    dataPortalContext.Result = DataPortalResult.Ok;
                }

                OnAfterSaveItems(dataPortalContext);
                DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
                await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                dataPortalContext.Exception = e;
                DataPortalEventManager.DataPortalException(dataPortalContext);
            }

            await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
            return dataPortalContext.ResultValue;
        }

        #endregion
    }
}
