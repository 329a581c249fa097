/*
 * Saves one log scope item through an event-wrapped data portal call. A save context holding the
 * item and settings is wrapped in a portal context. The before events are raised, and any queued
 * work is awaited before Result is checked. The save then runs on a local or remote portal, and
 * the after events follow. Failures are recorded on the context instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using System.Resources;
using Zendenia;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager;
using Zendenia.LogManager.Data;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
    public partial class LogScopeItemManager<TEntity, TList> : BusinessManagerBase where TEntity : ILogScopeItem where TList : IEnumerable<ILogScopeItem>
    {
        #region SaveItemAsync
        /// <summary>
        /// Returns whatever ResultValue holds at the end, so a skipped or failed save yields what
        /// the handlers left there.
        /// </summary>
        public async Task<TEntity> SaveItemAsync(TEntity item, SaveSettings settings, Boolean runLocal)
        {
            var context = new SaveContext<ILogScopeItem>();
            context.Item = item;
            context.Settings = settings;
            var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext<TEntity, SaveContext<ILogScopeItem>>("LogScopeItem", "SaveItem", null, context, item);

            try
            {
                DataPortalEventManager.DataPortalInvoke(dataPortalContext);
                OnBeforeSaveItem(dataPortalContext);

                // Awaited before the Result check so that work started by the before handlers
                // finishes first.
                await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

                // Handlers raised above can change Result; unless it is still None, the save is
                // skipped but the after events still run.
                if (dataPortalContext.Result == DataPortalResult.None)
                {
                    // runLocal forces the local portal; otherwise the configuration decides for
                    // this context. The cast through Object lets the portal's result become the
                    // generic TEntity.
                    if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(dataPortalContext))
                        dataPortalContext.ResultValue = (TEntity)(Object)(await DataPortalManager.LocalDataPortal.LogScopeItemManager.SaveItemAsync(context).ConfigureAwait(false));
                    else
                        dataPortalContext.ResultValue = (TEntity)(Object)(await DataPortalManager.RemoteDataPortal.LogScopeItemManager.SaveItemAsync(context).ConfigureAwait(false));
                    // Ok marks that the portal call returned, so later handlers can tell a
                    // finished save from one that never ran.
                    dataPortalContext.Result = DataPortalResult.Ok;
                }

                OnAfterSaveItem(dataPortalContext);
                DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
                await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // The exception is stored and reported, not rethrown, so the caller still receives
                // ResultValue.
                dataPortalContext.Exception = ex;
                DataPortalEventManager.DataPortalException(dataPortalContext);
            }

            // Also runs after the catch, so work queued by exception handlers is awaited before
            // returning.
            await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
            return dataPortalContext.ResultValue;
        }
        #endregion SaveItemAsync


    }
}
