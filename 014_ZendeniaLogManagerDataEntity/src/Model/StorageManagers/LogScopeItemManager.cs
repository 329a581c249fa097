/*
 * Stores, queries and deletes log scope items through an Entity Framework context that every
 * instance method shares. DeleteAsync and the two New methods first hand the request to a data
 * portal context and do the work locally only when that context reports DataPortalResult.None.
 * Read methods build one query in a fixed order: eager loads, filter, an optional total count,
 * sort, then paging. Saves route each item through the static ProcessResourceObjectAsync, which
 * maps its row state to an add, update or removal and recurses into categories and the parent
 * scope. A shared ids dictionary numbers new keys, and a single SaveChanges call writes them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Data.Entity;
using Zendenia.LogManager.Data.Model;
using Zendenia.LogManager.Data.Model.StorageManagers;
using Zendenia.Logging;

namespace Zendenia.LogManager.Data.Entity.Model.StorageManagers
{
	public sealed class LogScopeItemManager : EntityManagerBase, ILogScopeItemManager
	{
		/// <summary>
		/// Deletes the rows matched by the criteria's filter and optional paging window, and
		/// returns the number the database reports as written. It returns 0 without saving when
		/// nothing matches.
		/// </summary>
		public async Task<int> DeleteAsync(Zendenia.Data.DeleteCriteria<Data.Fields.LogScopeItemField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var context = DataPortalManager.NewContext<int, Zendenia.Data.DeleteCriteria<Data.Fields.LogScopeItemField>>("LogScopeItem", "Delete", null, criteria, 0);
			await context.DoTaskAsync().ConfigureAwait(false);
			// Any result other than None means the portal context already handled the call, so its
			// ResultValue is returned unchanged.
			if (context.Result == Zendenia.Business.DataPortalResult.None)
			{
				// Skip and Take in LINQ to Entities need an ordered query, so paging without a
				// sort gets LogScopeItemId ascending. This changes the caller's criteria object.
				if ((criteria.RowStartIndex != null && criteria.RowStartIndex.Value > 0) || (criteria.RowCount != null && criteria.RowCount.Value > 0))
				{
					if (criteria.SortItems == null)
						criteria.SortItems = new Zendenia.Data.SortItemCollection<Data.Fields.LogScopeItemField>();
					if (criteria.SortItems.Count == 0)
						criteria.SortItems.Add(Data.Fields.LogScopeItemField.LogScopeItemId, Zendenia.Data.SortType.Ascending);
				}
				if (ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
					await ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
				// This query has no AsNoTracking, because the loaded entities must be tracked for
				// Remove to mark them for deletion.
				var query = (from o in ObjectContext.LogScopeItem select o);
				query = PrepareFilter(query, criteria.Filter);
				query = PrepareSort(query, criteria.SortItems);
				if (criteria.RowStartIndex != null && criteria.RowStartIndex.Value > 0)
					query = query.Skip(criteria.RowStartIndex.Value);
				if (criteria.RowCount != null && criteria.RowCount.Value > 0)
					query = query.Take(criteria.RowCount.Value);
				var items = query.ToList();
				if (items.Count == 0)
					return 0;
				for (int index = 0; index < items.Count; index++)
				{
					var item = items[index];
					ObjectContext.LogScopeItem.Remove(item);
				}
				// SaveChangesAsync returns the number of state entries it wrote. Example: 3
				// matched items with no cascading changes yields 3.
				context.ResultValue = await ObjectContext.SaveChangesAsync().ConfigureAwait(false);
			}
			return context.ResultValue;
		}
		/// <summary>
		/// Returns a new, unsaved LogScopeItem entity unless the portal context supplies the
		/// result.
		/// </summary>
		public async Task<ILogScopeItem> NewResourceObjectAsync(Zendenia.Data.CreateCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var context = DataPortalManager.NewContext<ILogScopeItem, Zendenia.Data.CreateCriteria>("LogScopeItem", "NewItem", null, criteria, null);
			await context.DoTaskAsync().ConfigureAwait(false);
			if (context.Result == Zendenia.Business.DataPortalResult.None)
				context.ResultValue = new Entities.LogScopeItem();
			return context.ResultValue;
		}
		/// <summary>
		/// Returns an empty LogScopeItemCollection unless the portal context supplies the result.
		/// </summary>
		public async Task<IEnumerable<ILogScopeItem>> NewResourceObjectsAsync(Zendenia.Data.CreateCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var context = DataPortalManager.NewContext<IEnumerable<ILogScopeItem>, Zendenia.Data.CreateCriteria>("LogScopeItem", "NewItems", null, criteria, null);
			await context.DoTaskAsync().ConfigureAwait(false);
			if (context.Result == Zendenia.Business.DataPortalResult.None)
				context.ResultValue = new Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCollection();
			return context.ResultValue;
		}
		/// <summary>
		/// Reads without change tracking. It applies the requested eager loads, filter and sort,
		/// but no paging, then hands the query to DataManager.GetEntityObjectAsync.
		/// </summary>
		public async Task<ILogScopeItem> GetResourceObjectAsync(Zendenia.Data.FetchCriteria<Data.Fields.LogScopeItemField, Data.Relations.LogScopeItemRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var query = ObjectContext.LogScopeItem.AsNoTracking();
			query = ProcessIncludedEntities(query, criteria.IncludedEntities);
			var queryableItems = (from o in query select o);
			queryableItems = PrepareFilter(queryableItems, criteria.Filter);
			queryableItems = PrepareSort(queryableItems, criteria.SortItems);
			return await Zendenia.Data.Entity.DataManager.GetEntityObjectAsync(queryableItems).ConfigureAwait(false);
		}
		/// <summary>
		/// Returns one page of items plus the total match count. The total is filled only when
		/// paging is requested; otherwise it stays null.
		/// </summary>
		public async Task<Zendenia.Data.FetchListResponse<ILogScopeItem>> GetResourceObjectsAsync(Zendenia.Data.FetchListCriteria<Data.Fields.LogScopeItemField, Data.Relations.LogScopeItemRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			// As in DeleteAsync, paging without a sort falls back to LogScopeItemId ascending so
			// the page boundaries are deterministic.
			if ((criteria.RowStartIndex != null && criteria.RowStartIndex.Value > 0) || (criteria.RowCount != null && criteria.RowCount.Value > 0))
			{
				if (criteria.SortItems == null)
					criteria.SortItems = new Zendenia.Data.SortItemCollection<Data.Fields.LogScopeItemField>();
				if (criteria.SortItems.Count == 0)
					criteria.SortItems.Add(Data.Fields.LogScopeItemField.LogScopeItemId, Zendenia.Data.SortType.Ascending);
			}
			var query = ObjectContext.LogScopeItem.AsNoTracking();
			query = ProcessIncludedEntities(query, criteria.IncludedEntities);
			var queryableItems = (from o in query select o);
			queryableItems = PrepareFilter(queryableItems, criteria.Filter);
			int? rowCountTotal = null;
			// The total is counted after filtering but before Skip and Take, so it covers every
			// match. Example: with 57 matches, RowStartIndex 20 and RowCount 10, the total is 57
			// and the page holds matches 21 to 30.
			if ((criteria.RowStartIndex != null && criteria.RowStartIndex.Value > 0) || (criteria.RowCount != null && criteria.RowCount.Value > 0))
				rowCountTotal = queryableItems.Count();
			queryableItems = PrepareSort(queryableItems, criteria.SortItems);
			if (criteria.RowStartIndex != null && criteria.RowStartIndex.Value > 0)
				queryableItems = queryableItems.Skip(criteria.RowStartIndex.Value);
			if (criteria.RowCount != null && criteria.RowCount.Value > 0)
				queryableItems = queryableItems.Take(criteria.RowCount.Value);
			return new Zendenia.Data.FetchListResponse<ILogScopeItem>(await Zendenia.Data.Entity.DataManager.GetEntityObjectsAsync(queryableItems).ConfigureAwait(false), rowCountTotal);
		}
		/// <summary>
		/// Counts the filtered rows only. Included entities and sort items play no part in a count.
		/// </summary>
		public async Task<long> GetResourceObjectCountAsync(Zendenia.Data.FetchCountCriteria<Data.Fields.LogScopeItemField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var query = ObjectContext.LogScopeItem.AsNoTracking();
			var queryableItems = (from o in query select o);
			queryableItems = PrepareFilter(queryableItems, criteria.Filter);
			return await Zendenia.Data.Entity.DataManager.GetEntityObjectCountAsync(queryableItems).ConfigureAwait(false);
		}
		/// <summary>
		/// Saves one item using its own row state and returns the resulting entity. Returns null
		/// when the context or its item is null.
		/// </summary>
		public async Task<ILogScopeItem> SaveAsync(Zendenia.Data.SaveContext<ILogScopeItem> context)
		{
			if (context == null)
				return null;
			if (context.Item == null)
				return null;
			var ids = new Dictionary<string, object>();
			var rowState = Zendenia.Data.DataRowContextManager.GetDataRowState(context.Item);
			if (ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
				await ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
			var result = await ProcessResourceObjectAsync(ObjectContext, rowState, ids, context.Item, context.Settings).ConfigureAwait(false);
			// New entities are built outside the context by Copy, so they must be attached with
			// Add. Updated entities were loaded from the context and are already tracked.
			if (Zendenia.Data.DataRowContextManager.GetDataRowState(result) == Zendenia.Data.DataRowState.Added)
				ObjectContext.LogScopeItem.Add(result);
			await Zendenia.Data.Entity.DataManager.SaveChangesAsync(ObjectContext).ConfigureAwait(false);
			return result;
		}
		/// <summary>
		/// Saves a list of items and returns the processed entities. The total count in the
		/// response is always null.
		/// </summary>
		public async Task<Zendenia.Data.FetchListResponse<ILogScopeItem>> SaveAsync(Zendenia.Data.SaveContext<IEnumerable<ILogScopeItem>> context)
		{
			if (context == null)
				return null;
			if (context.Item == null)
				return null;
			var ids = new Dictionary<string, object>();
			if (ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
				await ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
			// Passing Modified as the list state selects the non-Added path of
			// ProcessResourceObjectsAsync. That path still uses each item's own row state and also
			// handles the list's deleted keys.
			var result = await ProcessResourceObjectsAsync(ObjectContext, Zendenia.Data.DataRowState.Modified, ids, context.Item, context.Settings).ConfigureAwait(false);
			// Items whose state came out as Added are attached here. Those processed for deletion
			// are never returned, so they are not in result.
			foreach (var entity in result)
			{
				if (Zendenia.Data.DataRowContextManager.GetDataRowState(entity) == Zendenia.Data.DataRowState.Added)
					ObjectContext.LogScopeItem.Add(entity);
			}
			await Zendenia.Data.Entity.DataManager.SaveChangesAsync(ObjectContext).ConfigureAwait(false);
			return new Zendenia.Data.FetchListResponse<ILogScopeItem>(result, null);
		}
		/// <summary>
		/// Returns the criteria object it was given.
		/// </summary>
		public async Task<Zendenia.Data.CommandCriteria> ExecuteAsync(Zendenia.Data.CommandCriteria criteria)
		{
			int index = 0;
			var queries = new Zendenia.Data.SqlQueryCollection();
			if (queries.Count > 0)
			{
				if (ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
					await ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
				while (queries.Count > 0)
				{
					await Zendenia.Data.Entity.DataManager.ExecuteAsync(ObjectContext, queries).ConfigureAwait(false);
					queries.Clear();
					index++;
				}
			}
			return criteria;
		}
		/// <summary>
		/// Issues the next LogScopeItemId for a row being added. The first call in a save reads the
		/// highest stored id and adds 1; an empty table gives 0 + 1 = 1. Later calls with the same
		/// ids dictionary increment the cached value, because rows added earlier in the save are
		/// not yet in the database. Example: a stored maximum of 41 yields 42, then 43. Any field
		/// other than LogScopeItemId returns null.
		/// </summary>
		internal static async Task<object> GetNextIdAsync(Data.Fields.LogScopeItemField fieldId, Dictionary<string, object> ids, LogManagerEntities context)
		{
			switch (fieldId)
			{
				case Data.Fields.LogScopeItemField.LogScopeItemId:
					if (!ids.TryGetValue("LogScopeItem.LogScopeItemId", out var id))
						id = ((await (from o in context.LogScopeItem orderby o.LogScopeItemId descending select o.LogScopeItemId).FirstOrDefaultAsync().ConfigureAwait(false)) + 1);
					else
						id = ((long)id) + 1;
					ids["LogScopeItem.LogScopeItemId"] = id;
					return id;
			}
			return null;
		}
		/// <summary>
		/// Delegates to DataManager.PrepareFilter. GetFieldName passes field names through
		/// unchanged, so they must match the entity's property names.
		/// </summary>
		internal static IQueryable<Entities.LogScopeItem> PrepareFilter(IQueryable<Entities.LogScopeItem> query, Zendenia.Data.Filter<Data.Fields.LogScopeItemField> filter)
		{
			return Zendenia.Data.Entity.DataManager.PrepareFilter(query, filter, GetFieldName);
		}
		/// <summary>
		/// Delegates to DataManager.PrepareSort, using the same unchanged field-name mapping as
		/// PrepareFilter.
		/// </summary>
		internal static IQueryable<Entities.LogScopeItem> PrepareSort(IQueryable<Entities.LogScopeItem> query, IEnumerable<Zendenia.Data.SortItem<Data.Fields.LogScopeItemField>> sortItems)
		{
			return Zendenia.Data.Entity.DataManager.PrepareSort(query, sortItems, GetFieldName);
		}

		/// <summary>
		/// Turns each requested relation into an Entity Framework Include path. Relation values not
		/// listed in the switch add nothing.
		/// </summary>
		private static System.Data.Entity.Infrastructure.DbQuery<Entities.LogScopeItem> ProcessIncludedEntities(System.Data.Entity.Infrastructure.DbQuery<Entities.LogScopeItem> query, IEnumerable<Data.Relations.LogScopeItemRelation> includedEntities)
		{
			if (includedEntities != null)
			{
				foreach (var entity in includedEntities)
				{
					switch (entity)
					{
						case Data.Relations.LogScopeItemRelation.LogScope:
							query = query.Include("LogScope");
							break;
						// The relation is named LogScopeItemCategories, but the navigation
						// property it loads is LogScopeItemCategory.
						case Data.Relations.LogScopeItemRelation.LogScopeItemCategories:
							query = query.Include("LogScopeItemCategory");
							break;
						case Data.Relations.LogScopeItemRelation.LogScopeLogScopeItems:
							query = query.Include("LogScope.LogScopeItem");
							break;
						case Data.Relations.LogScopeItemRelation.LogScopeItemCategoriesLogScopeItem:
							query = query.Include("LogScopeItemCategory.LogScopeItem");
							break;
					}
				}
			}
			return query;
		}
		/// <summary>
		/// Converts a set of items into entities by processing each item with its own row state,
		/// and drops any null results. Deleted and skipped items therefore never appear in the
		/// collection. A null items argument returns null.
		/// </summary>
		internal static async Task<Entities.LogScopeItemCollection> ProcessResourceObjectsAsync(LogManagerEntities context, Zendenia.Data.DataRowState rowState, System.Collections.Generic.Dictionary<string, object> ids, System.Collections.Generic.IEnumerable<ILogScopeItem> items, Zendenia.Data.SaveSettings settings)
		{
			if (items == null)
				return null;
			var result = new Entities.LogScopeItemCollection();
			// On the Added path, the whole list is new, so deleted keys are not checked.
			if (rowState == Zendenia.Data.DataRowState.Added)
			{
				foreach (var entity in items)
				{
					var resultObject = await ProcessResourceObjectAsync(context, Zendenia.Data.DataRowContextManager.GetDataRowState(entity), ids, entity, settings).ConfigureAwait(false);
					if (resultObject != null)
						result.Add(resultObject);
				}
				return result;
			}
			foreach (var entity in items)
			{
				var resultObject = await ProcessResourceObjectAsync(context, Zendenia.Data.DataRowContextManager.GetDataRowState(entity), ids, entity, settings).ConfigureAwait(false);
				if (resultObject != null)
					result.Add(resultObject);
			}
			// Items removed from a tracked list are no longer enumerated, so they are taken from
			// DeletedItemKeys (a stored row's LogScopeItemId; a never stored row's "New:" key is
			// skipped) and forced to Delete.
			var contextProvider = items as Zendenia.Data.IListContextProvider;
			if (contextProvider != null)
			{
				foreach (var key in contextProvider.DeletedItemKeys)
				{
					if (!long.TryParse(key, out var logScopeItemId))
						continue;
					var resultObject = await ProcessResourceObjectAsync(context, Zendenia.Data.DataRowState.Deleted, ids, new Entities.LogScopeItem() { LogScopeItemId = logScopeItemId }, settings).ConfigureAwait(false);
					if (resultObject != null)
						result.Add(resultObject);
				}
			}
			return result;
		}
		/// <summary>
		/// Applies one item to the context according to its row state, after SaveSettings may
		/// override that state. It returns the entity to keep, or null when the row was deleted, is
		/// no longer stored, or is unchanged and not dirty.
		/// </summary>
		internal static async Task<Entities.LogScopeItem> ProcessResourceObjectAsync(LogManagerEntities context, Zendenia.Data.DataRowState rowState, System.Collections.Generic.Dictionary<string, object> ids, ILogScopeItem item, Zendenia.Data.SaveSettings settings)
		{
			Entities.LogScopeItem resultObject;

			if (item == null)
				return null;
			rowState = Zendenia.Data.SaveSettings.GetDataRowState(settings, rowState);
			switch (rowState)
			{
				case Zendenia.Data.DataRowState.Added:
					// Copies the item into a fresh entity marked Added. A new key is drawn from
					// GetNextIdAsync unless the settings ask to keep the item's own key. Its
					// categories are processed as Added too.
					resultObject = SystemContext.Current.EntityFacade.LogScopeItemManager.Copy(item, Zendenia.Data.CopySettings.ItemCopy(true, Zendenia.Data.DataRowState.Added));
					if (!Zendenia.Data.SaveSettings.GetKeepKey(settings))
						resultObject.LogScopeItemId = System.Convert.ToInt64(await GetNextIdAsync(Data.Fields.LogScopeItemField.LogScopeItemId, ids, context).ConfigureAwait(false));
					resultObject.LogScopeItemCategory = await LogScopeItemCategoryManager.ProcessResourceObjectsAsync(context, Zendenia.Data.DataRowState.Added, ids, item.LogScopeItemCategories, settings).ConfigureAwait(false);
					break;
				case Zendenia.Data.DataRowState.Deleted:
					// Loads the stored row and marks it for removal. A row that is already gone is
					// ignored.
					resultObject = await Zendenia.Data.Entity.DataManager.GetEntityObjectAsync(from o in context.LogScopeItem where o.LogScopeItemId == item.LogScopeItemId select o).ConfigureAwait(false);
					if (resultObject != null)
						context.LogScopeItem.Remove(resultObject);
					return null;
				case Zendenia.Data.DataRowState.Modified:
					resultObject = await Zendenia.Data.Entity.DataManager.GetEntityObjectAsync(from o in context.LogScopeItem where o.LogScopeItemId == item.LogScopeItemId select o).ConfigureAwait(false);
					if (resultObject == null)
						return null;
					// Copies every field except the primary key onto the loaded, tracked entity.
					// Categories are replaced only when the item carries a category list.
					SystemContext.Current.EntityFacade.LogScopeItemManager.Import(resultObject, item, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.NonPrimaryKeys, true, Zendenia.Data.DataRowState.Modified));
					if (item.LogScopeItemCategories != null)
						resultObject.LogScopeItemCategory = await LogScopeItemCategoryManager.ProcessResourceObjectsAsync(context, Zendenia.Data.DataRowState.Modified, ids, item.LogScopeItemCategories, settings).ConfigureAwait(false);
					break;
				default:
					// Any other state (for example Unchanged) is skipped unless the item is
					// flagged dirty. A dirty item's loaded entity takes the item's row context
					// marked Unchanged.
					if (!item.DataRowStateIsDirty)
						return null;
					resultObject = await Zendenia.Data.Entity.DataManager.GetEntityObjectAsync(from o in context.LogScopeItem where o.LogScopeItemId == item.LogScopeItemId select o).ConfigureAwait(false);
					if (resultObject == null)
						return null;
					resultObject.SetDataRowContext(item, Zendenia.Data.DataRowState.Unchanged);
					if (item.LogScopeItemCategories != null)
						resultObject.LogScopeItemCategory = await LogScopeItemCategoryManager.ProcessResourceObjectsAsync(context, Zendenia.Data.DataRowState.Modified, ids, item.LogScopeItemCategories, settings).ConfigureAwait(false);
					break;
			}
			// On every path that reaches here, the parent LogScope, when present, is processed
			// with its own row state, and the resulting entity is assigned back.
			if (item.LogScope != null)
				resultObject.LogScope = await LogScopeManager.ProcessResourceObjectAsync(context, Zendenia.Data.DataRowContextManager.GetDataRowState(item.LogScope), ids, item.LogScope, settings).ConfigureAwait(false);
			return resultObject;
		}
		private static string GetFieldName(Zendenia.Data.IFilterItem filterItem)
		{
			return GetFieldName(filterItem.FieldName);
		}
		private static string GetFieldName(Zendenia.Data.SortItem<Data.Fields.LogScopeItemField> sortItem)
		{
			return GetFieldName(sortItem.FieldName);
		}
		private static string GetFieldName(string fieldName)
		{
			return fieldName;
		}

		/// <summary>
		/// Binds the manager to the context that all its instance methods query and save through.
		/// The static helpers take a context explicitly instead.
		/// </summary>
		internal LogScopeItemManager(LogManagerEntities objectContext)
		{
			ObjectContext = objectContext;
		}
		/// <summary>
		/// Lists items of one log scope, optionally narrowed by category, event type and message
		/// text, and capped at rowCount rows. There is no start offset.
		/// </summary>
		public async Task<Zendenia.Data.FetchListResponse<ILogScopeItem>> GetItemsAsync(long logScopeId, Zendenia.Logging.EventType? eventType, string category, string message, int? rowCount)
		{
			var sortItems = new System.Collections.Generic.List<Zendenia.Data.SortItem<Data.Fields.LogScopeItemField>>();
			// Results are always ordered by CreatedTime, newest first (false as the sort flag).
			sortItems.Add(new Zendenia.Data.SortItem<Data.Fields.LogScopeItemField>(Data.Fields.LogScopeItemField.CreatedTime, false));
			var query = ObjectContext.LogScopeItem.AsNoTracking();
			IQueryable<Entities.LogScopeItem> queryableItems;
			if (!string.IsNullOrWhiteSpace(category))
			{
				// The join keeps an item once per category row with a matching name. Names are
				// compared by the database's collation (ignoring case in SQL Server's default);
				// LINQ to Entities can't translate string.Equals with a StringComparison.
				queryableItems = (from o in query
					join m in ObjectContext.LogScopeItemCategory on o.LogScopeItemId equals m.LogScopeItemId
					where o.LogScopeId == logScopeId && m.Category == category
					select o);
			}
			else
				queryableItems = (from o in query where o.LogScopeId == logScopeId select o);
			if (eventType != null)
				queryableItems = Zendenia.Data.Entity.DataManager.AddFilter(queryableItems, Data.Fields.LogScopeItemField.EventTypeId.ToString(), Zendenia.Data.ComparisonOperator.Equal, (int)eventType.Value);
			if (!string.IsNullOrWhiteSpace(message))
				queryableItems = Zendenia.Data.Entity.DataManager.AddFilter(queryableItems, Data.Fields.LogScopeItemField.Message.ToString(), Zendenia.Data.ComparisonOperator.Like, message);
			int? rowCountTotal = null;
			// With rowCount set, the total counts all filtered matches before the cap. Example:
			// 120 matches with rowCount 50 returns the 50 newest items and a total of 120. With
			// rowCount null or 0, every match is returned and the total is null.
			if (rowCount != null && rowCount.Value > 0)
				rowCountTotal = queryableItems.Count();
			queryableItems = PrepareSort(queryableItems, sortItems);
			if (rowCount != null && rowCount.Value > 0)
				queryableItems = queryableItems.Take(rowCount.Value);
			return new Zendenia.Data.FetchListResponse<ILogScopeItem>(await Zendenia.Data.Entity.DataManager.GetEntityObjectsAsync(queryableItems).ConfigureAwait(false), rowCountTotal);
		}
	}
}
