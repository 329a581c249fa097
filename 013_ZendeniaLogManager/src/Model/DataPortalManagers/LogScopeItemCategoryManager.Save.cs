/*
 * Saves log scope item categories by wrapping each save in a data-portal context that carries the
 * item and its settings. Handlers are told before the save, the save goes to either the local or
 * the remote portal, and handlers are told again when it completes or when it throws. The shorter
 * overloads fill in null settings, a settings object holding only the mode, and runLocal false,
 * then call the fuller overloads.
 */
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
    public partial class LogScopeItemCategoryManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase
        where TEntity : ILogScopeItemCategory
        where TList : IEnumerable<ILogScopeItemCategory>
    {
        #region Methods

        /// <summary>
        /// Passes null settings, so the context carries no save settings at all.
        /// </summary>
        public async Task<TEntity> SaveItemAsync(TEntity item)
        {
            return await this.SaveItemAsync(item, null, false).ConfigureAwait(false);
        }
        public async Task<TEntity> SaveItemAsync(TEntity item, SaveMode mode)
        {
            return await this.SaveItemAsync(item, new SaveSettings { Mode = mode }, false).ConfigureAwait(false);
        }
        public async Task<TEntity> SaveItemAsync(TEntity item, SaveSettings settings)
        {
            return await this.SaveItemAsync(item, settings, false).ConfigureAwait(false);
        }
        /// <summary>
        /// runLocal true forces the local portal; otherwise the configuration decides for this
        /// context.
        /// </summary>
        public async Task<TEntity> SaveItemAsync(TEntity item, SaveSettings settings, bool runLocal)
        {
            var saveContext = new SaveContext<ILogScopeItemCategory> { Item = item, Settings = settings };
            var context = Business.DataPortalManager.NewContext<TEntity, SaveContext<ILogScopeItemCategory>>("LogScopeItemCategory", "SaveItem", null, saveContext, item);

            try
            {
                // Handlers raised here may set Result themselves, and that decides whether the
                // portal call below runs.
                DataPortalEventManager.DataPortalInvoke(context);
                await context.DoTaskAsync().ConfigureAwait(false);

                // Any Result other than None skips the portal call, so ResultValue is whatever a
                // handler left in it.
                if (context.Result == DataPortalResult.None)
                {
                    if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
                        context.ResultValue = (TEntity)(await this.DataPortalManager.LocalDataPortal.LogScopeItemCategoryManager.SaveItemAsync(saveContext).ConfigureAwait(false));
                    else
                        context.ResultValue = (TEntity)(await this.DataPortalManager.RemoteDataPortal.LogScopeItemCategoryManager.SaveItemAsync(saveContext).ConfigureAwait(false));
                    // Set only after the portal call returns, so a throwing call leaves Result
                    // unchanged.
                    context.Result = DataPortalResult.Ok;
                }
                DataPortalEventManager.DataPortalInvokeComplete(context);
                await context.DoTaskAsync().ConfigureAwait(false);
            }
            catch(Exception ex)
            {
                // The exception is stored and reported to handlers but not rethrown, so callers
                // get ResultValue, possibly default.
                context.Exception = ex;
                DataPortalEventManager.DataPortalException(context);
            }

            // Runs on both the success and the exception path before the result is returned.
            await context.DoTaskAsync().ConfigureAwait(false);
            return context.ResultValue;
        }
        /// <summary>
        /// The list overloads mirror the single-item ones and always pass runLocal false.
        /// </summary>
        public async Task<TList> SaveItemsAsync(TList items)
        {
            return await this.SaveItemsAsync(items, null, false).ConfigureAwait(false);
        }
        public async Task<TList> SaveItemsAsync(TList items, SaveMode mode)
        {
            return await this.SaveItemsAsync(items, new SaveSettings { Mode = mode }, false).ConfigureAwait(false);
        }
        public async Task<TList> SaveItemsAsync(TList items, SaveSettings settings)
        {
            return await this.SaveItemsAsync(items, settings, false).ConfigureAwait(false);
        }
        #endregion
    }
}
