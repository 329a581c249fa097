// Stand-in for the AuthorizationManager's SQL Server database (005): the seven scope tables in memory, with filters, sorting, paging, included relations and cascading saves and deletes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Zendenia.AuthorizationManager;
using Zendenia.Data;

namespace AuthorizationManager.Storage
{
	/// <summary>
	/// One in-memory database; callers lock it for each operation.
	/// </summary>
	internal sealed class Database
	{
		private readonly Dictionary<string, Table> _Tables = new Dictionary<string, Table>();

		public Table this[string resource]
		{
			get { return _Tables[resource]; }
		}

		/// <summary>
		/// Indicates whether the row matches the filter: its items and child filters joined by the
		/// filter's logical operator; an empty filter matches every row.
		/// </summary>
		public bool IsMatch<TField>(Table table, IDataRowContextProvider row, Filter<TField> filter)
		{
			if (filter == null)
				return true;
			var results = filter.FilterItems.Select(o => IsMatch(table, row, o)).Concat(filter.ChildFilters.Select(o => this.IsMatch(table, row, o))).ToList();
			if (filter.LogicalOperator == LogicalOperator.Or)
				return results.Count == 0 || results.Contains(true);
			return !results.Contains(false);
		}
		/// <summary>
		/// Returns the rows that match the filter, sorted and paged as the criteria say; the total is
		/// the number of matching rows when a page is asked for.
		/// </summary>
		public List<IDataRowContextProvider> Select<TField>(Table table, SortCriteriaBase<TField> criteria, out long? totalRowCount)
		{
			var rows = table.Rows.Where(o => this.IsMatch(table, o, criteria.Filter));
			IOrderedEnumerable<IDataRowContextProvider> sorted = null;
			foreach (var item in criteria.SortItems)
			{
				Func<IDataRowContextProvider, object> key = o => table.GetValue(o, item.FieldName);
				if (sorted == null)
					sorted = item.Ascending ? rows.OrderBy(key, Comparer<object>.Default) : rows.OrderByDescending(key, Comparer<object>.Default);
				else
					sorted = item.Ascending ? sorted.ThenBy(key, Comparer<object>.Default) : sorted.ThenByDescending(key, Comparer<object>.Default);
			}
			var result = (sorted ?? rows).ToList();
			totalRowCount = null;
			if (criteria.RowStartIndex > 0 || criteria.RowCount > 0)
				totalRowCount = result.Count;
			return result.Skip(criteria.RowStartIndex ?? 0).Take(criteria.RowCount > 0 ? criteria.RowCount.Value : int.MaxValue).ToList();
		}
		/// <summary>
		/// Returns a copy of the row, keyed as stored, with the included child lists: a relation name
		/// is the path of child list names, such as "AuthorizationScopeResourceActionsAuthorizationScopeResourceActionClaims".
		/// </summary>
		public IDataRowContextProvider Read(Table table, IDataRowContextProvider row, IEnumerable<string> includedEntities)
		{
			var result = table.Copy(row, CopySettings.ItemCopy());
			foreach (var child in table.Children)
			{
				var paths = includedEntities.Where(o => o.StartsWith(child.Key, StringComparison.Ordinal)).Select(o => o.Substring(child.Key.Length)).ToList();
				if (paths.Count == 0)
					continue;
				var list = child.Value.NewList();
				foreach (var childRow in this.GetChildRows(table, row, child.Value))
					list.Add(this.Read(child.Value, childRow, paths));
				table.SetValue(result, child.Key, list);
			}
			return result;
		}
		/// <summary>
		/// Deletes the row and, with it, its children.
		/// </summary>
		public void Delete(Table table, IDataRowContextProvider row)
		{
			table.Rows.Remove(row);
			foreach (var child in table.Children)
			{
				foreach (var childRow in this.GetChildRows(table, row, child.Value).ToList())
					this.Delete(child.Value, childRow);
			}
		}
		/// <summary>
		/// Adds, updates or deletes the item as its row state says, and so its children; the new
		/// rows of a new parent are all added. Returns a copy of the stored row keyed as the item
		/// was sent, with the stored children that were sent, or null when the row was deleted or is
		/// not stored.
		/// </summary>
		public IDataRowContextProvider Save(Table table, IDataRowContextProvider item, SaveSettings settings, Table parent, object parentKey, bool parentAdded)
		{
			var key = item.DataRowContextKey ?? table.GetKey(item);
			var state = DataRowContextManager.GetDataRowState(item);
			if (parentAdded && state != DataRowState.Deleted)
				state = DataRowState.Added;
			state = SaveSettings.GetDataRowState(settings, state);
			var stored = state == DataRowState.Added ? null : table.Rows.FirstOrDefault(o => table.GetKey(o) == table.GetKey(item));
			switch (state)
			{
				case DataRowState.Deleted:
					if (stored != null)
						this.Delete(table, stored);
					return null;
				case DataRowState.Added:
					stored = table.Copy(item, CopySettings.ItemCopy(false, DataRowState.Unchanged));
					if (parent != null)
						table.SetValue(stored, parent.KeyField, parentKey);
					if (table.KeyField != null && !SaveSettings.GetKeepKey(settings))
						table.SetValue(stored, table.KeyField, ++table.LastId);
					table.Rows.Add(stored);
					break;
				case DataRowState.Modified:
					if (stored == null)
						return null;
					table.Import(stored, item, CopySettings.ItemCopy(false, DataRowState.Unchanged));
					break;
				default:
					if (stored == null)
						return null;
					break;
			}
			var result = table.Copy(stored, CopySettings.ItemCopy());
			result.DataRowContextKey = key;
			foreach (var child in table.Children)
			{
				var children = table.GetValue(item, child.Key) as IEnumerable<IDataRowContextProvider>;
				if (children != null)
					table.SetValue(result, child.Key, this.SaveItems(child.Value, children, settings, table, table.GetValue(stored, table.KeyField), state == DataRowState.Added));
			}
			return result;
		}
		/// <summary>
		/// Saves the items as Save saves one, and deletes the rows whose keys the list holds as
		/// deleted; returns the list of the stored rows.
		/// </summary>
		public IList SaveItems(Table table, IEnumerable<IDataRowContextProvider> items, SaveSettings settings, Table parent, object parentKey, bool parentAdded)
		{
			var result = table.NewList();
			foreach (var item in items.ToList())
			{
				var value = this.Save(table, item, settings, parent, parentKey, parentAdded);
				if (value != null)
					result.Add(value);
			}
			var list = items as IListContextProvider;
			if (list != null && !parentAdded)
			{
				foreach (var key in list.DeletedItemKeys)
				{
					var stored = table.Rows.FirstOrDefault(o => table.GetKey(o) == key);
					if (stored != null)
						this.Delete(table, stored);
				}
			}
			return result;
		}

		private IEnumerable<IDataRowContextProvider> GetChildRows(Table table, IDataRowContextProvider row, Table child)
		{
			var key = table.GetValue(row, table.KeyField);
			return child.Rows.Where(o => AreEqual(child.GetValue(o, table.KeyField), key));
		}
		private Table Add(Table table)
		{
			_Tables.Add(table.Resource, table);
			return table;
		}
		private static bool IsMatch(Table table, IDataRowContextProvider row, FilterItem item)
		{
			var value = table.GetValue(row, item.FieldName);
			var filterValue = item.GetFieldValue();
			var values = item.ValueIsArray ? ((IEnumerable)filterValue ?? new object[0]).Cast<object>() : new[] { filterValue };
			switch (item.ComparisonOperator)
			{
				case ComparisonOperator.Equal:
				case ComparisonOperator.In:
					return values.Any(o => AreEqual(value, o));
				case ComparisonOperator.NotEqual:
				case ComparisonOperator.NotIn:
					return !values.Any(o => AreEqual(value, o));
				case ComparisonOperator.Like:
					return value != null && Convert.ToString(value, CultureInfo.InvariantCulture).IndexOf(Convert.ToString(filterValue, CultureInfo.InvariantCulture).Trim('%'), StringComparison.OrdinalIgnoreCase) >= 0;
				default:
					throw new NotSupportedException("The in-memory storage does not compare with " + item.ComparisonOperator + ".");
			}
		}
		/// <summary>
		/// Compares as SQL Server does for these columns: numbers and enumeration values by value,
		/// texts without case.
		/// </summary>
		private static bool AreEqual(object value, object other)
		{
			if (value == null || other == null)
				return value == null && other == null;
			if (IsNumber(value) && IsNumber(other))
				return Convert.ToDecimal(value, CultureInfo.InvariantCulture) == Convert.ToDecimal(other, CultureInfo.InvariantCulture);
			return string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), Convert.ToString(other, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
		}
		private static bool IsNumber(object value)
		{
			return value is Enum || value is byte || value is short || value is int || value is long || value is decimal || value is double || value is float;
		}

		public Database()
		{
			var facade = SystemContext.Current.EntityFacade.GenericEntityFacade;
			var scopes = this.Add(Table.Create("AuthorizationScope", "AuthorizationScopeId", facade.AuthorizationScopeManager));
			var exports = this.Add(Table.Create("AuthorizationScopeExport", "AuthorizationScopeExportId", facade.AuthorizationScopeExportManager));
			var actions = this.Add(Table.Create("AuthorizationScopeResourceAction", "AuthorizationScopeResourceActionId", facade.AuthorizationScopeResourceActionManager));
			var actionClaims = this.Add(Table.Create("AuthorizationScopeResourceActionClaim", "AuthorizationScopeResourceActionClaimId", facade.AuthorizationScopeResourceActionClaimManager));
			var items = this.Add(Table.Create("AuthorizationScopeResourceItem", "AuthorizationScopeResourceItemId", facade.AuthorizationScopeResourceItemManager));
			var itemClaims = this.Add(Table.Create("AuthorizationScopeResourceItemClaim", "AuthorizationScopeResourceItemClaimId", facade.AuthorizationScopeResourceItemClaimManager));
			var users = this.Add(Table.Create("AuthorizationScopeUser", null, facade.AuthorizationScopeUserManager));
			scopes.Children.Add(new KeyValuePair<string, Table>("AuthorizationScopeExports", exports));
			scopes.Children.Add(new KeyValuePair<string, Table>("AuthorizationScopeResourceActions", actions));
			scopes.Children.Add(new KeyValuePair<string, Table>("AuthorizationScopeResourceItems", items));
			scopes.Children.Add(new KeyValuePair<string, Table>("AuthorizationScopeUsers", users));
			actions.Children.Add(new KeyValuePair<string, Table>("AuthorizationScopeResourceActionClaims", actionClaims));
			items.Children.Add(new KeyValuePair<string, Table>("AuthorizationScopeResourceItemClaims", itemClaims));
		}
	}
}
