/*
 * Reads, counts, creates, saves and deletes LogScope rows through an Entity Framework context, and
 * saves their LogScopeItem children along with them. Filter and sort criteria become LINQ through
 * the shared PrepareFilter and PrepareSort helpers, and related rows are loaded through Include
 * paths. DeleteAsync and the two New methods first ask the data portal, and they do the work
 * locally only when the portal reports no result. A save walks each item by its row state through
 * ProcessResourceObjectAsync, which copies, imports or removes entities on the shared context.
 * Callers then add the new entities to the set and commit once with SaveChangesAsync.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Data.Entity;
using Zendenia.LogManager.Data.Model.StorageManagers;
using Zendenia.LogManager.Data.Relations;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Entity.Entities;

namespace Zendenia.LogManager.Data.Entity.Model.StorageManagers
{
    #region LogScopeManager

    /// <summary>
    /// Each instance works on the LogManagerEntities context given to its constructor, and every
    /// public call reads or writes through that one context.
    /// </summary>
    public sealed class LogScopeManager : EntityManagerBase, ILogScopeManager
    {
        #region Public

        #region DeleteAsync

        public async Task<int> DeleteAsync(DeleteCriteria<LogScopeField> criteria)
        {
            if (criteria == null) throw new ArgumentNullException("criteria");

            // The trailing 0 and the "LogScope"/"Delete" names go to the portal; a result of None
            // means it did nothing and the local delete below must run.
            var context = DataPortalManager.NewContext<int, DeleteCriteria<LogScopeField>>("LogScope", "Delete", null, criteria, 0);
            await context.DoTaskAsync().ConfigureAwait(false);
            if (context.Result == DataPortalResult.None)
            {
                // Entity Framework only allows Skip on an ordered query, so a paged delete with no
                // sort falls back to LogScopeId ascending. This changes the caller's criteria
                // object.
                if (criteria.RowStartIndex > 0 || criteria.RowCount > 0)
                {
                    if (criteria.SortItems == null) criteria.SortItems = new SortItemCollection<LogScopeField>();
                    if (criteria.SortItems.Count == 0)
                    {
                        criteria.SortItems.Add(LogScopeField.LogScopeId, SortType.Ascending);
                    }
                }
                // Opening the connection here keeps one connection open for the query and the save
                // below, rather than letting Entity Framework open and close it for each step.
                if (ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
                    await ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
                var query = ObjectContext.LogScope.Select(o => o);
                query = PrepareFilter(query, criteria.Filter);
                query = PrepareSort(query, criteria.SortItems);
                if (criteria.RowStartIndex > 0)
                    query = query.Skip(criteria.RowStartIndex.Value);
                if (criteria.RowCount > 0)
                    query = query.Take(criteria.RowCount.Value);
                // Matching rows are loaded into the context so that each one can be marked for
                // removal; an empty match returns 0 without calling SaveChanges.
                var list = query.ToList();
                var count = list.Count;
                if (count == 0)
                    return 0;
                for (var i = 0; i < count; i++)
                {
                    var item = list[i];
                    ObjectContext.LogScope.Remove(item);
                }
                // SaveChangesAsync returns the number of entries written. For example, deleting 3
                // scopes with no cascaded rows gives 3, and that count is the method's return
                // value.
                context.ResultValue = await ObjectContext.SaveChangesAsync().ConfigureAwait(false);
            }
            return context.ResultValue;
        }

        #endregion

        #region NewResourceObjectAsync

        public async Task<ILogScope> NewResourceObjectAsync(CreateCriteria criteria)
        {
            if (criteria == null) throw new ArgumentNullException("criteria");

            // When the portal supplies no item, a fresh LogScope with default values is returned;
            // nothing is written to the database.
            var context = DataPortalManager.NewContext<ILogScope, CreateCriteria>("LogScope", "NewItem", null, criteria, null);
            await context.DoTaskAsync().ConfigureAwait(false);
            if (context.Result == DataPortalResult.None)
            {
				context.ResultValue = new LogScope();
            }
            return context.ResultValue;
        }

        #endregion

        #region NewResourceObjectsAsync

        public async Task<IEnumerable<ILogScope>> NewResourceObjectsAsync(CreateCriteria criteria)
        {
            if (criteria == null) throw new ArgumentNullException("criteria");

            // Same as NewResourceObjectAsync, except that the fallback is an empty
            // LogScopeCollection.
            var context = DataPortalManager.NewContext<IEnumerable<ILogScope>, CreateCriteria>("LogScope", "NewItems", null, criteria, null);
            await context.DoTaskAsync().ConfigureAwait(false);
            if (context.Result == DataPortalResult.None)
            {
				context.ResultValue = new LogScopeCollection();
            }
            return context.ResultValue;
        }

        #endregion

        #region GetResourceObjectAsync

        public async Task<ILogScope> GetResourceObjectAsync(FetchCriteria<LogScopeField, LogScopeRelation> criteria)
        {
            if (criteria == null) throw new ArgumentNullException("criteria");

            // AsNoTracking keeps the fetched entity out of the context's change tracker, so a
            // later SaveChanges on this shared context does not pick it up.
            var query = ObjectContext.LogScope.AsNoTracking();
            query = ProcessIncludedEntities(query, criteria.IncludedEntities);
            var query2 = query.Select(o => o);
            query2 = PrepareFilter(query2, criteria.Filter);
            query2 = PrepareSort(query2, criteria.SortItems);
            // Filter and sort are applied before one object is taken, so with several matches the
            // sort order decides which one is returned.
            var result = await DataManager.GetEntityObjectAsync<LogScope>(query2).ConfigureAwait(false);
            return result;
        }

        #endregion

        #region GetResourceObjectsAsync

        public async Task<FetchListResponse<ILogScope>> GetResourceObjectsAsync(FetchListCriteria<LogScopeField, LogScopeRelation> criteria)
        {
			if (criteria == null) throw new ArgumentNullException("criteria");

            // The default sort is needed for the same reason as in DeleteAsync: Skip and Take need
            // an ordered query.
            if (criteria.RowStartIndex > 0 || criteria.RowCount > 0)
            {
                if (criteria.SortItems == null) criteria.SortItems = new SortItemCollection<LogScopeField>();
                if (criteria.SortItems.Count == 0)
                {
                    criteria.SortItems.Add(LogScopeField.LogScopeId, SortType.Ascending);
                }
            }
            var query = ObjectContext.LogScope.AsNoTracking();
            query = ProcessIncludedEntities(query, criteria.IncludedEntities);
            var query2 = query.Select(o => o);
            query2 = PrepareFilter(query2, criteria.Filter);
            int? rowCount;
            // The total is counted after the filter but before paging, so the response carries the
            // full number of matches. For example, 250 matches with RowStartIndex 100 and RowCount
            // 50 give 50 items and a count of 250. Without paging the count is left null.
            if (criteria.RowStartIndex > 0 || criteria.RowCount > 0)
            {
                rowCount = query2.Count();
            }
            else
            {
                rowCount = null;
            }
            query2 = PrepareSort(query2, criteria.SortItems);
            if (criteria.RowStartIndex > 0)
                query2 = query2.Skip(criteria.RowStartIndex.Value);
            if (criteria.RowCount > 0)
                query2 = query2.Take(criteria.RowCount.Value);
            var items = await DataManager.GetEntityObjectsAsync<LogScope>(query2).ConfigureAwait(false);
            return new FetchListResponse<ILogScope>(items, rowCount);
        }

        #endregion

        #region GetResourceObjectCountAsync

        /// <summary>
        /// Only the filter applies here, because sort, paging and includes do not change a count.
        /// </summary>
        public async Task<long> GetResourceObjectCountAsync(FetchCountCriteria<LogScopeField> criteria)
        {
            if (criteria == null) throw new ArgumentNullException("criteria");

            var query = ObjectContext.LogScope.AsNoTracking();
            var query2 = query.Select(o => o);
            query2 = PrepareFilter(query2, criteria.Filter);
            var result = await DataManager.GetEntityObjectCountAsync<LogScope>(query2).ConfigureAwait(false);
            return result;
        }

        #endregion

        #region SaveAsync

        public async Task<ILogScope> SaveAsync(SaveContext<ILogScope> context)
        {
            // A missing context or item is not an error here: the method returns null and saves
            // nothing.
            if (context == null) return null;
            if (context.Item == null) return null;

            var ids = new Dictionary<string, object>();
            if (ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
                await ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
            // The item's own row state decides the path. The returned entity is either already
            // tracked, because it was loaded from the context, or it is a new copy.
            var result = await ProcessResourceObjectAsync(ObjectContext, DataRowContextManager.GetDataRowState(context.Item), ids, context.Item, context.Settings).ConfigureAwait(false);
            // Only an Added result needs adding to the set; Modified and Deleted results were
            // loaded through ObjectContext, so the context already tracks them.
            if (DataRowContextManager.GetDataRowState(result) == DataRowState.Added)
                ObjectContext.LogScope.Add(result);
            await DataManager.SaveChangesAsync(ObjectContext).ConfigureAwait(false);
            return result;
        }

        #endregion

        #region SaveAsync(IEnumerable)

        public async Task<FetchListResponse<ILogScope>> SaveAsync(SaveContext<IEnumerable<ILogScope>> context)
        {
            if (context == null) return null;
            if (context.Item == null) return null;

            var ids = new Dictionary<string, object>();
            if (ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
                await ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
            // Modified is passed as the list state so that each item is handled by its own row
            // state and the list's deleted keys are processed as well; the Added path skips those
            // keys.
            var items = await ProcessResourceObjectsAsync(ObjectContext, DataRowState.Modified, ids, context.Item, context.Settings).ConfigureAwait(false);
            foreach (var item in items)
            {
                if (DataRowContextManager.GetDataRowState(item) == DataRowState.Added)
                    ObjectContext.LogScope.Add(item);
            }
            await DataManager.SaveChangesAsync(ObjectContext).ConfigureAwait(false);
            // The returned list holds only the added and updated entities, because deletions yield
            // null and are left out. The count is null because no total is computed.
            return new FetchListResponse<ILogScope>(items, null);
        }

        #endregion

        #region ExecuteAsync

        public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria)
        {
            var rowIndex = 0;
            var sqlQuery = new SqlQueryCollection();
            if (sqlQuery.Count > 0)
            {
                if (ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
                    await ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
                while (sqlQuery.Count > 0)
                {
                    await DataManager.ExecuteAsync(ObjectContext, sqlQuery).ConfigureAwait(false);
                    sqlQuery.Clear();
                    rowIndex++;
                }
            }
            return criteria;
        }

        #endregion

        #endregion

        #region Internal

        #region Constructors

        internal LogScopeManager(LogManagerEntities objectContext)
        {
            this.ObjectContext = objectContext;
        }

        #endregion

        #region Methods

        #region GetNextIdAsync

        /// <summary>
        /// The first request in a save reads the highest stored LogScopeId and adds 1, and later
        /// requests add 1 to the cached value in ids. This keeps keys distinct within one
        /// SaveChanges call without another query. For example, a stored maximum of 41 gives 42,
        /// then 43; an empty table gives 0 + 1 = 1.
        /// </summary>
        internal static async Task<object> GetNextIdAsync(LogScopeField fieldId, Dictionary<string, object> ids, LogManagerEntities context)
        {
            switch (fieldId)
            {
                case LogScopeField.LogScopeId:
                    object uniqueId;
                    if (!ids.TryGetValue("LogScope.LogScopeId", out uniqueId))
                    {
                        // FirstOrDefaultAsync on long ids yields 0 when the table has no rows,
                        // which is why the first key is 1.
                        var result = await context.LogScope.OrderByDescending(o => o.LogScopeId).Select(o => o.LogScopeId).FirstOrDefaultAsync().ConfigureAwait(false);
                        uniqueId = result + 1;
                    }
                    else
                    {
                        uniqueId = ((long)uniqueId) + 1L;
                    }
                    // Storing the key under the "LogScope.LogScopeId" name lets child managers
                    // share the same dictionary without their keys colliding.
                    ids["LogScope.LogScopeId"] = uniqueId;
                    return uniqueId;
            }
            return null;
        }

        #endregion

        #region PrepareFilter

        internal static IQueryable<LogScope> PrepareFilter(IQueryable<LogScope> query, Filter<LogScopeField> filter)
        {
            // The field name in each filter item passes through GetFieldName to pick the entity
            // property; the overloads below only adapt filter and sort items to the string
            // version.
            return DataManager.PrepareFilter<LogScope, LogScopeField>(query, filter, GetFieldName);
        }

        private static string GetFieldName(IFilterItem filterItem)
        {
            return GetFieldName(filterItem.FieldName);
        }

        #endregion

        #region PrepareSort

        internal static IQueryable<LogScope> PrepareSort(IQueryable<LogScope> query, IEnumerable<SortItem<LogScopeField>> sortItems)
        {
            return DataManager.PrepareSort<LogScope, LogScopeField>(query, sortItems, GetFieldName);
        }

        private static string GetFieldName(SortItem<LogScopeField> sortItem)
        {
            return GetFieldName(sortItem.FieldName);
        }

        #endregion

        #region GetFieldName

        /// <summary>
        /// Field names are used as entity property names unchanged, so a field's name must match a
        /// LogScope property.
        /// </summary>
        private static string GetFieldName(string fieldName)
        {
            return fieldName;
        }

        #endregion

        #region ProcessIncludedEntities

        /// <summary>
        /// Each requested relation adds its navigation path to the query, and relations not listed
        /// in the switch are ignored. A null list leaves the query unchanged.
        /// </summary>
        private static DbQuery<LogScope> ProcessIncludedEntities(DbQuery<LogScope> query, IEnumerable<LogScopeRelation> includedEntities)
        {
            if (includedEntities != null)
            {
                foreach (var item in includedEntities)
                {
                    switch (item)
                    {
                        case LogScopeRelation.LogScopeItems:
                            query = query.Include("LogScopeItem");
                            break;
                        case LogScopeRelation.LogScopeItemsLogScope:
                            query = query.Include("LogScopeItem.LogScope");
                            break;
                        case LogScopeRelation.LogScopeItemsLogScopeItemCategories:
                            query = query.Include("LogScopeItem.LogScopeItemCategory");
                            break;
                        case LogScopeRelation.LogScopeItemsLogScopeItemCategoriesLogScopeItem:
                            query = query.Include("LogScopeItem.LogScopeItemCategory.LogScopeItem");
                            break;
                        default: 
                            break;
                    }
                }
            }
            return query;
        }

        #endregion

        #region ProcessResourceObjectsAsync

        /// <summary>
        /// The ids dictionary is shared across all items and their children, so generated keys keep
        /// counting up across the whole batch. Items that come back null, such as deletions, are
        /// left out of the returned list.
        /// </summary>
        internal static async Task<LogScopeCollection> ProcessResourceObjectsAsync(LogManagerEntities context, DataRowState rowState, Dictionary<string, object> ids, IEnumerable<ILogScope> items, SaveSettings settings)
        {
            if (items == null) return null;
            var list = new LogScopeCollection();
            // A parent being added has no stored children to delete, so this path returns before
            // the deleted-key handling.
            if (rowState == DataRowState.Added)
            {
                foreach (var item in items)
                {
                    var value = await ProcessResourceObjectAsync(context, DataRowContextManager.GetDataRowState(item), ids, item, settings).ConfigureAwait(false);
                    if (value != null)
                        list.Add(value);
                }
                return list;
            }
            foreach (var item in items)
            {
                var value = await ProcessResourceObjectAsync(context, DataRowContextManager.GetDataRowState(item), ids, item, settings).ConfigureAwait(false);
                if (value != null)
                    list.Add(value);
            }
            var sourceListProvider = items as IListContextProvider;
            if (sourceListProvider != null)
            {
                foreach (var key in sourceListProvider.DeletedItemKeys)
                {
                    // The list holds the keys of its deleted items: a stored row's LogScopeId; a
                    // row that was never stored has a "New:" key and nothing to delete.
                    if (!long.TryParse(key, out var logScopeId))
                        continue;
                    // A stub holding only the key is enough, because the Deleted path looks the
                    // row up again by LogScopeId.
                    var value = await ProcessResourceObjectAsync(context, DataRowState.Deleted, ids, new LogScope() { LogScopeId = logScopeId }, settings).ConfigureAwait(false);
                    if (value != null)
                        list.Add(value);
                }
            }
            return list;
        }

        #endregion

        #region ProcessResourceObjectAsync

        internal static async Task<LogScope> ProcessResourceObjectAsync(LogManagerEntities context, DataRowState rowState, Dictionary<string, object> ids, ILogScope item, SaveSettings settings)
        {
            if (item == null) return null;

            // The save settings may override the item's own state before the switch chooses a
            // path.
            rowState = SaveSettings.GetDataRowState(settings, rowState);
            switch (rowState)
            {
                case DataRowState.Added:
                    // The entity is a new copy of the item rather than the item itself, so the
                    // caller's object is left unchanged; the caller later adds the copy to the
                    // set.
                    var value = SystemContext.Current.EntityFacade.LogScopeManager.Copy(item, CopySettings.ItemCopy(true, DataRowState.Added));
                    if (!SaveSettings.GetKeepKey(settings))
                    {
                        // With the keep-key setting, the item's own LogScopeId is kept; otherwise
                        // the next generated id replaces it.
                        value.LogScopeId = (long)await GetNextIdAsync(LogScopeField.LogScopeId, ids, context).ConfigureAwait(false);
                    }
                    // Children of a new scope are always processed as Added, so they get their own
                    // generated keys from the same ids dictionary.
                    value.LogScopeItem = await LogScopeItemManager.ProcessResourceObjectsAsync(context, DataRowState.Added, ids, item.LogScopeItems, settings).ConfigureAwait(false);
                    return value;
                case DataRowState.Deleted:
                    // Removal works on the tracked row found by key; a key with no stored row is
                    // skipped quietly. Null is returned in both cases, so deletions never appear
                    // in result lists.
                    var deleteObj = await DataManager.GetEntityObjectAsync<LogScope>(context.LogScope.Where(o => o.LogScopeId == item.LogScopeId)).ConfigureAwait(false);
                    if (deleteObj != null)
                        context.LogScope.Remove(deleteObj);
                    return null;
                case DataRowState.Modified:
                    var importObj = await DataManager.GetEntityObjectAsync<LogScope>(context.LogScope.Where(o => o.LogScopeId == item.LogScopeId)).ConfigureAwait(false);
                    // A row that no longer exists is skipped instead of being inserted.
                    if (importObj == null) return null;
                    SystemContext.Current.EntityFacade.LogScopeManager.Import(importObj, item, new CopySettings(FieldCopyOptions.All, true, DataRowState.Modified));
                    // Children are replaced only when the item carries a collection; a null
                    // collection leaves the stored children untouched.
                    if (item.LogScopeItems != null)
                        importObj.LogScopeItem = await LogScopeItemManager.ProcessResourceObjectsAsync(context, DataRowState.Modified, ids, item.LogScopeItems, settings).ConfigureAwait(false);
                    return importObj;
                default:
                    // Items in any other state are saved only when their row state is flagged
                    // dirty. Unlike Modified, no Import runs here; only the row context is set and
                    // the children are processed.
                    if (!item.DataRowStateIsDirty) return null;
                    var updateObj = await DataManager.GetEntityObjectAsync<LogScope>(context.LogScope.Where(o => o.LogScopeId == item.LogScopeId)).ConfigureAwait(false);
                    if (updateObj == null) return null;
					updateObj.SetDataRowContext(item, DataRowState.Unchanged);
                    if (item.LogScopeItems != null)
                        updateObj.LogScopeItem = await LogScopeItemManager.ProcessResourceObjectsAsync(context, DataRowState.Modified, ids, item.LogScopeItems, settings).ConfigureAwait(false);
                    return updateObj;
            }
        }

        #endregion

        #endregion

        #endregion
    }

    #endregion
}
