/*
 * Stores and reads log scope item category rows through an Entity Framework context that every
 * method shares through ObjectContext. Reads start from AsNoTracking queries, add optional
 * eager-load paths, and then apply filter, sort and paging through DataManager helpers. Writes
 * work on tracked entities and finish with one save. Delete and the create methods first let the
 * data portal produce the result, and they do local work only when it reports None. Saves pass
 * each item through ProcessResourceObjectAsync, which copies, imports, removes or skips it by row
 * state and then recurses into the linked LogScopeItem; newly added entities are attached before
 * the save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zendenia;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Data.Entity;
using Zendenia.LogManager.Data.Entity.Entities;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;

namespace Zendenia.LogManager.Data.Entity.Model.StorageManagers
{
	/// <summary>
	/// Rows are identified by the composite key of Category and LogScopeItemId. Every lookup,
	/// default sort and deleted-key parse below uses that pair.
	/// </summary>
	public sealed class LogScopeItemCategoryManager : EntityManagerBase, Data.Model.StorageManagers.ILogScopeItemCategoryManager
	{
		#region Methods

		#region Data Access

		public async Task<int> DeleteAsync(DeleteCriteria<LogScopeItemCategoryField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			// The portal context carries the entity and action names, the criteria and a default
			// result of 0. When a handler sets Result to something other than None, its
			// ResultValue is returned as is and nothing below runs.
			var context = DataPortalManager.NewContext<int, DeleteCriteria<LogScopeItemCategoryField>>("LogScopeItemCategory", "Delete", null, criteria, 0);
			await context.DoTaskAsync().ConfigureAwait(false);
			if (context.Result == DataPortalResult.None)
			{
				// Paging without an explicit order gets Category then LogScopeItemId ascending,
				// because Entity Framework requires an ordered query before Skip. The key order
				// also keeps pages stable. The caller's criteria object is changed in place.
				if (criteria.RowStartIndex > 0 || criteria.RowCount > 0)
				{
					if (criteria.SortItems == null)
						criteria.SortItems = new SortItemCollection<LogScopeItemCategoryField>();
					if (criteria.SortItems.Count == 0)
					{
						criteria.SortItems.Add(LogScopeItemCategoryField.Category, SortType.Ascending);
						criteria.SortItems.Add(LogScopeItemCategoryField.LogScopeItemId, SortType.Ascending);
					}
				}

				// Opening the connection explicitly stops Entity Framework from opening and
				// closing it for each command, so the query and the save run on one connection.
				if (this.ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
					await this.ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
				// There is no AsNoTracking here, because the loaded entities must be tracked for
				// Remove to mark them for deletion.
				var query = this.ObjectContext.LogScopeItemCategory
					.Select(o => o);

				// Filter records
				query = PrepareFilter(query, criteria.Filter);

				// Sort records
				query = PrepareSort(query, criteria.SortItems);

				// Paged records
				if (criteria.RowStartIndex > 0)
					query = query.Skip(criteria.RowStartIndex.Value);
				if (criteria.RowCount > 0)
					query = query.Take(criteria.RowCount.Value);

				// Rows are loaded before they are removed. With RowStartIndex 10 and RowCount 5,
				// only the eleventh to fifteenth rows in sort order are deleted.
				var entities = query.ToList();
				var count = entities.Count;
				// When no rows match, nothing is saved and the result is 0.
				if (count == 0)
					return 0;

				// Remove records
				for (var i = 0; i < count; i++)
				{
					var entity = entities[i];
					this.ObjectContext.LogScopeItemCategory.Remove(entity);
				}

				// Save changes
				var dataPortalContext = context;
				// The result is the count that SaveChangesAsync reports for written state entries.
				dataPortalContext.ResultValue = await this.ObjectContext.SaveChangesAsync().ConfigureAwait(false);
			}
			return context.ResultValue;
		}
		public async Task<ILogScopeItemCategory> NewResourceObjectAsync(CreateCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			// When no portal handler supplies the object, a fresh unsaved entity is returned and
			// nothing is added to the context.
			var context = DataPortalManager.NewContext<ILogScopeItemCategory, CreateCriteria>("LogScopeItemCategory", "NewItem", null, criteria, default(ILogScopeItemCategory));
			await context.DoTaskAsync().ConfigureAwait(false);
			if (context.Result == DataPortalResult.None)
				context.ResultValue = new LogScopeItemCategory();
			return context.ResultValue;
		}
		public async Task<IEnumerable<ILogScopeItemCategory>> NewResourceObjectsAsync(CreateCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			// This uses the same fallback as the single version and returns an empty collection.
			var context = DataPortalManager.NewContext<IEnumerable<ILogScopeItemCategory>, CreateCriteria>("LogScopeItemCategory", "NewItems", null, criteria, default(IEnumerable<ILogScopeItemCategory>));
			await context.DoTaskAsync().ConfigureAwait(false);
			if (context.Result == DataPortalResult.None)
				context.ResultValue = new LogScopeItemCategoryCollection();
			return context.ResultValue;
		}

		public async Task<ILogScopeItemCategory> GetResourceObjectAsync(FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			// Included relations are applied to the DbQuery before Select turns it into a plain
			// IQueryable, because ProcessIncludedEntities takes and returns the DbQuery type.
			var query = this.ObjectContext.LogScopeItemCategory.AsNoTracking();
			query = ProcessIncludedEntities(query, criteria.IncludedEntities);
			var entities = query
				.Select(o => o);

			// Filter records
			entities = PrepareFilter(entities, criteria.Filter);

			// Sort records
			entities = PrepareSort(entities, criteria.SortItems);

			// Return records
			return await DataManager.GetEntityObjectAsync<LogScopeItemCategory>(entities).ConfigureAwait(false);
		}
		public async Task<FetchListResponse<ILogScopeItemCategory>> GetResourceObjectsAsync(FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			// This is the same default key sort as in DeleteAsync, so paged reads are always
			// ordered.
			if (criteria.RowStartIndex > 0 || criteria.RowCount > 0)
			{
				if (criteria.SortItems == null)
					criteria.SortItems = new SortItemCollection<LogScopeItemCategoryField>();
				if (criteria.SortItems.Count == 0)
				{
					criteria.SortItems.Add(LogScopeItemCategoryField.Category, SortType.Ascending);
					criteria.SortItems.Add(LogScopeItemCategoryField.LogScopeItemId, SortType.Ascending);
				}
			}

			var query = this.ObjectContext.LogScopeItemCategory.AsNoTracking();
			query = ProcessIncludedEntities(query, criteria.IncludedEntities);
			var entities = query
				.Select(o => o);

			// Filter records
			entities = PrepareFilter(entities, criteria.Filter);

			// Count records
			int? totalRowCount = null;
			// The total is counted after filtering but before sorting and paging, so it covers all
			// matching rows. It stays null for unpaged reads, where the returned items already are
			// the whole result.
			if (criteria.RowStartIndex > 0 || criteria.RowCount > 0)
				totalRowCount = entities.Count();

			// Sort records
			entities = PrepareSort(entities, criteria.SortItems);

			// Paged records
			if (criteria.RowStartIndex > 0)
				entities = entities.Skip(criteria.RowStartIndex.Value);
			if (criteria.RowCount > 0)
				entities = entities.Take(criteria.RowCount.Value);

			// Return records
			var items = await DataManager.GetEntityObjectsAsync<LogScopeItemCategory>(entities).ConfigureAwait(false);
			return new FetchListResponse<ILogScopeItemCategory>(items, totalRowCount);
		}

		/// <summary>
		/// Counts the filtered set without includes or sorting, which do not change the number of
		/// rows.
		/// </summary>
		public async Task<long> GetResourceObjectCountAsync(FetchCountCriteria<LogScopeItemCategoryField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			var query = this.ObjectContext.LogScopeItemCategory.AsNoTracking();
			var entities = query
				.Select(o => o);

			// Filter records
			entities = PrepareFilter(entities, criteria.Filter);

			// Return count
			return await DataManager.GetEntityObjectCountAsync<LogScopeItemCategory>(entities).ConfigureAwait(false);
		}

		public async Task<ILogScopeItemCategory> SaveAsync(SaveContext<ILogScopeItemCategory> context)
		{
			// A null context or a null item returns null without touching the database.
			if (context == null)
				return null;
			if (context.Item == null)
				return null;

			var ids = new Dictionary<string, object>();
			var rowState = DataRowContextManager.GetDataRowState(context.Item);

			if (this.ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
				await this.ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
			// The item's own row state drives processing. Added entities come back detached and
			// are attached here, while modified ones are already tracked from their lookup.
			var entity = await ProcessResourceObjectAsync(this.ObjectContext, rowState, ids, context.Item, context.Settings).ConfigureAwait(false);
			if (DataRowContextManager.GetDataRowState(entity) == DataRowState.Added)
				this.ObjectContext.LogScopeItemCategory.Add(entity);

			// One save covers the entity and any related LogScopeItem changes made during
			// processing.
			await DataManager.SaveChangesAsync(this.ObjectContext).ConfigureAwait(false);
			return entity;
		}
		public async Task<FetchListResponse<ILogScopeItemCategory>> SaveAsync(SaveContext<IEnumerable<ILogScopeItemCategory>> context)
		{
			if (context == null)
				return null;
			if (context.Item == null)
				return null;

			var ids = new Dictionary<string, object>();

			if (this.ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
				await this.ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
			// The list is passed as Modified so that it takes the branch that also applies
			// deletions recorded by a tracking list. Each item is still processed with its own row
			// state.
			var entities = await ProcessResourceObjectsAsync(this.ObjectContext, DataRowState.Modified, ids, context.Item, context.Settings).ConfigureAwait(false);
			foreach (var entity in entities)
			{
				if (DataRowContextManager.GetDataRowState(entity) == DataRowState.Added)
					this.ObjectContext.LogScopeItemCategory.Add(entity);
			}

			await DataManager.SaveChangesAsync(this.ObjectContext).ConfigureAwait(false);
			// Deleted and skipped items are left out of the returned list, because processing
			// returns null for them.
			return new FetchListResponse<ILogScopeItemCategory>(entities);
		}
		#endregion

		#region Extended Data Access

		public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria)
		{
			var sqlQueries = new SqlQueryCollection();
			if (sqlQueries.Count > 0)
			{
				if (this.ObjectContext.Database.Connection.State == System.Data.ConnectionState.Closed)
					await this.ObjectContext.Database.Connection.OpenAsync().ConfigureAwait(false);
				while (sqlQueries.Count > 0)
				{
					await DataManager.ExecuteAsync(this.ObjectContext, sqlQueries).ConfigureAwait(false);
					sqlQueries.Clear();
				}
			}
			return criteria;
		}
		#endregion

		#region Helper Methods

		/// <summary>
		/// Field names are mapped by GetFieldName before DataManager builds the expression.
		/// Internal access lets other managers reuse this.
		/// </summary>
		internal static IQueryable<LogScopeItemCategory> PrepareFilter(IQueryable<LogScopeItemCategory> query, Filter<LogScopeItemCategoryField> filter)
		{
			return DataManager.PrepareFilter(query, filter, GetFieldName);
		}
		internal static IQueryable<LogScopeItemCategory> PrepareSort(IQueryable<LogScopeItemCategory> query, IEnumerable<SortItem<LogScopeItemCategoryField>> sortItems)
		{
			return DataManager.PrepareSort(query, sortItems, GetFieldName);
		}

		/// <summary>
		/// Each requested relation adds an Include path string. A null list leaves the query
		/// unchanged, relations not in the switch are ignored, and a repeated relation only repeats
		/// the same path.
		/// </summary>
		private static DbQuery<LogScopeItemCategory> ProcessIncludedEntities(DbQuery<LogScopeItemCategory> query, IEnumerable<LogScopeItemCategoryRelation> includedEntities)
		{
			if (includedEntities != null)
			{
				foreach (var includedEntity in includedEntities)
				{
					switch (includedEntity)
					{
						case LogScopeItemCategoryRelation.LogScopeItem:
							query = query
								.Include("LogScopeItem");
							break;
						// A nested path loads every entity along it, so LogScopeItem.LogScope also
						// loads LogScopeItem.
						case LogScopeItemCategoryRelation.LogScopeItemLogScope:
							query = query
								.Include("LogScopeItem.LogScope");
							break;
						case LogScopeItemCategoryRelation.LogScopeItemLogScopeItemCategories:
							query = query
								.Include("LogScopeItem.LogScopeItemCategory");
							break;
						case LogScopeItemCategoryRelation.LogScopeItemLogScopeLogScopeItems:
							query = query
								.Include("LogScopeItem.LogScope.LogScopeItem");
							break;
					}
				}
			}
			return query;
		}

		/// <summary>
		/// Returns null for a null list; otherwise it returns the entities that were created,
		/// updated or kept. The rowState argument only decides whether deleted keys are considered,
		/// never the state each item is processed with.
		/// </summary>
		internal static async Task<LogScopeItemCategoryCollection> ProcessResourceObjectsAsync(LogManagerEntities context, DataRowState rowState, Dictionary<string, object> ids, IEnumerable<ILogScopeItemCategory> items, SaveSettings settings)
		{
			if (items == null)
				return null;
			var entities = new LogScopeItemCategoryCollection();
			switch (rowState)
			{
				case DataRowState.Added:
					foreach (var item in items)
					{
						var entity = await ProcessResourceObjectAsync(context, DataRowContextManager.GetDataRowState(item), ids, item, settings).ConfigureAwait(false);
						if (entity != null)
							entities.Add(entity);
					}
					break;
				default:
					foreach (var item in items)
					{
						var entity = await ProcessResourceObjectAsync(context, DataRowContextManager.GetDataRowState(item), ids, item, settings).ConfigureAwait(false);
						if (entity != null)
							entities.Add(entity);
					}
					// Items removed from a list that tracks deletions are processed as deletions
					// after the remaining items. The list holds their keys, the category and the
					// item id joined by a dot; a never stored row's "New:" key is skipped.
					if (items is IListContextProvider listContext)
					{
						foreach (var key in listContext.DeletedItemKeys)
						{
							// The last dot is used, so a category that contains dots stays whole:
							// for example, "a.b.7" gives Category "a.b" and id 7.
							var index = key.LastIndexOf('.');
							if (index < 0 || !long.TryParse(key.Substring(index + 1), out var logScopeItemId))
								continue;
							// A detached stub that holds only the key is enough, because the
							// Deleted branch looks the row up by Category and LogScopeItemId.
							var item = new LogScopeItemCategory() { Category = key.Substring(0, index), LogScopeItemId = logScopeItemId };
							var entity = await ProcessResourceObjectAsync(context, DataRowState.Deleted, ids, item, settings).ConfigureAwait(false);
							if (entity != null)
								entities.Add(entity);
						}
					}
					break;
			}
			return entities;
		}
		internal static async Task<LogScopeItemCategory> ProcessResourceObjectAsync(LogManagerEntities context, DataRowState rowState, Dictionary<string, object> ids, ILogScopeItemCategory item, SaveSettings settings)
		{
			if (item == null)
				return null;

			// SaveSettings may replace the requested state before the branch is chosen.
			rowState = SaveSettings.GetDataRowState(settings, rowState);
			LogScopeItemCategory entity;
			switch (rowState)
			{
				case DataRowState.Added:
					// Added entities are built by copying the item through the facade's manager.
					// They are not attached here, so callers must add them to the set.
					entity = SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Copy(item, CopySettings.ItemCopy(true, DataRowState.Added));
					break;
				case DataRowState.Deleted:
					{
						// The row is removed from the context only if it exists. Null is returned
						// in both cases, so no caller adds or returns it, and the related
						// LogScopeItem is not processed.
						var entity2 = await DataManager.GetEntityObjectAsync<LogScopeItemCategory>(context.LogScopeItemCategory
							.Where(o => o.Category == item.Category && o.LogScopeItemId == item.LogScopeItemId)).ConfigureAwait(false);
						if (entity2 != null)
							context.LogScopeItemCategory.Remove(entity2);
						return null;
					}
				case DataRowState.Modified:
					// Modified rows are loaded tracked by key, and the item's values are imported
					// onto them. A row missing from the store yields null rather than an insert.
					entity = await DataManager.GetEntityObjectAsync<LogScopeItemCategory>(context.LogScopeItemCategory
						.Where(o => o.Category == item.Category && o.LogScopeItemId == item.LogScopeItemId)).ConfigureAwait(false);
					if (entity == null)
						return null;
					var forceDataRowStateToModified = false;
					if (forceDataRowStateToModified)
						entity.SetDataRowContext(item, DataRowState.Modified);
					else
						SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Import(entity, item, new CopySettings(FieldCopyOptions.PrimaryKeys, true, DataRowState.Modified));
					break;
				default:
					// Items in other states are skipped unless they report a dirty row state. A
					// dirty item's row is loaded and its row context set to Unchanged, which keeps
					// it in the result so its related item can still be processed.
					if (!item.DataRowStateIsDirty)
						return null;
					entity = await DataManager.GetEntityObjectAsync<LogScopeItemCategory>(context.LogScopeItemCategory
						.Where(o => o.Category == item.Category && o.LogScopeItemId == item.LogScopeItemId)).ConfigureAwait(false);
					if (entity == null)
						return null;
					entity.SetDataRowContext(item, DataRowState.Unchanged);
					break;
			}

			// The related LogScopeItem is processed with its own row state and the same ids map
			// and settings. The result is assigned even when it is null.
			if (item.LogScopeItem != null)
				entity.LogScopeItem = await LogScopeItemManager.ProcessResourceObjectAsync(context, DataRowContextManager.GetDataRowState(item.LogScopeItem), ids, item.LogScopeItem, settings).ConfigureAwait(false);
			return entity;
		}
		private static string GetFieldName(IFilterItem filterItem)
		{
			return GetFieldName(filterItem.FieldName);
		}
		private static string GetFieldName(SortItem<LogScopeItemCategoryField> sortItem)
		{
			return GetFieldName(sortItem.FieldName);
		}
		/// <summary>
		/// Field names pass through unchanged, so filter and sort names must match the entity
		/// property names.
		/// </summary>
		private static string GetFieldName(string fieldName)
		{
			return fieldName;
		}
		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// Every method uses and changes this one context instance, which is supplied by whoever
		/// creates the manager.
		/// </summary>
		internal LogScopeItemCategoryManager(LogManagerEntities objectContext)
		{
			this.ObjectContext = objectContext;
		}
		#endregion
	}
}
