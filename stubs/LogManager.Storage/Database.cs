// Stand-in for the LogManager database (SQL Server behind 014, which can't run here): the three tables in memory for the process, and the filter, sort, paging and relation loading that the storage managers run on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Data;
using Zendenia.LogManager.Net.Services.V1;

namespace LogManager.Storage
{
	public sealed class Database
	{
		#region Properties

		public static Database Current { get; } = new Database();

		/// <summary>
		/// Every storage call holds this lock while it reads or writes the tables.
		/// </summary>
		internal object Mutex { get; } = new object();
		internal List<LogScope> LogScopes { get; } = new List<LogScope>();
		internal List<LogScopeItem> LogScopeItems { get; } = new List<LogScopeItem>();
		internal List<LogScopeItemCategory> LogScopeItemCategories { get; } = new List<LogScopeItemCategory>();

		#endregion

		#region Methods

		/// <summary>
		/// The rows that pass the filter, sorted, then the page from rowStartIndex of rowCount rows.
		/// The total is the filtered count when a page is asked for, else null.
		/// </summary>
		internal static List<T> Select<T>(IEnumerable<T> rows, IFilterItem filter, IEnumerable<ISortItem> sortItems, int? rowStartIndex, int? rowCount, out long? totalRowCount)
		{
			var list = rows.Where(o => IsMatch(o, filter)).ToList();
			totalRowCount = (rowStartIndex > 0 || rowCount > 0) ? list.Count : (long?)null;
			IOrderedEnumerable<T> sorted = null;
			foreach (var sortItem in sortItems ?? Enumerable.Empty<ISortItem>())
			{
				Func<T, object> key = o => GetValue(o, sortItem.FieldName);
				if (sorted == null)
					sorted = sortItem.Ascending ? list.OrderBy(key, Comparer<object>.Default) : list.OrderByDescending(key, Comparer<object>.Default);
				else
					sorted = sortItem.Ascending ? sorted.ThenBy(key, Comparer<object>.Default) : sorted.ThenByDescending(key, Comparer<object>.Default);
			}
			IEnumerable<T> result = sorted ?? (IEnumerable<T>)list;
			if (rowStartIndex > 0)
				result = result.Skip(rowStartIndex.Value);
			if (rowCount > 0)
				result = result.Take(rowCount.Value);
			return result.ToList();
		}

		/// <summary>
		/// Evaluates a filter on a row as the SQL provider writes it: Like, In and their negations
		/// match text anywhere in the value, StartsWith and EndsWith at its ends, ignoring case.
		/// </summary>
		internal static bool IsMatch(object row, IFilterItem filter)
		{
			if (filter == null)
				return true;
			var subFilters = filter.GetSubFilters();
			if (subFilters != null)
			{
				if (filter.LogicalOperator == LogicalOperator.Or && subFilters.Count > 0)
					return subFilters.Any(o => IsMatch(row, o));
				return subFilters.All(o => IsMatch(row, o));
			}
			var value = GetValue(row, filter.FieldName);
			var operand = filter.Value;
			if (filter.ValueIsArray)
			{
				var found = ((IEnumerable)operand).Cast<object>().Any(o => Compare(value, o) == 0);
				return filter.ComparisonOperator == ComparisonOperator.NotEqual || filter.ComparisonOperator == ComparisonOperator.NotIn ? !found : found;
			}
			var text = Convert.ToString(value) ?? string.Empty;
			var pattern = Convert.ToString(operand) ?? string.Empty;
			switch (filter.ComparisonOperator)
			{
				case ComparisonOperator.NotEqual:
					return Compare(value, operand) != 0;
				case ComparisonOperator.LessThan:
					return Compare(value, operand) < 0;
				case ComparisonOperator.LessThanOrEqual:
					return Compare(value, operand) <= 0;
				case ComparisonOperator.GreaterThan:
					return Compare(value, operand) > 0;
				case ComparisonOperator.GreaterThanOrEqual:
					return Compare(value, operand) >= 0;
				case ComparisonOperator.Like:
				case ComparisonOperator.In:
					return text.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0;
				case ComparisonOperator.NotLike:
				case ComparisonOperator.NotIn:
					return text.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) < 0;
				case ComparisonOperator.StartsWith:
					return text.StartsWith(pattern, StringComparison.OrdinalIgnoreCase);
				case ComparisonOperator.EndsWith:
					return text.EndsWith(pattern, StringComparison.OrdinalIgnoreCase);
				case ComparisonOperator.BitwiseEqual:
					return (Convert.ToInt64(value) & Convert.ToInt64(operand)) == Convert.ToInt64(operand);
				case ComparisonOperator.BitwiseNotEqual:
					return (Convert.ToInt64(value) & Convert.ToInt64(operand)) == 0;
				default:
					return Compare(value, operand) == 0;
			}
		}

		/// <summary>
		/// Loads a relation named by a relation enum member, a path of navigation names such as
		/// LogScopeItemsLogScopeItemCategories, into the row and the rows it reaches.
		/// </summary>
		internal void LoadRelation(object row, string relation)
		{
			var path = new List<string>();
			while (!string.IsNullOrEmpty(relation))
			{
				var name = NavigationNames.FirstOrDefault(o => relation.StartsWith(o, StringComparison.Ordinal));
				if (name == null)
					return;
				path.Add(name);
				relation = relation.Substring(name.Length);
			}
			LoadPath(row, path, 0);
		}

		private void LoadPath(object row, List<string> path, int index)
		{
			if (row == null || index == path.Count)
				return;
			var value = Navigate(row, path[index]);
			foreach (var item in value as IEnumerable ?? new[] { value })
				LoadPath(item, path, index + 1);
		}

		private object Navigate(object row, string name)
		{
			switch (name)
			{
				case "LogScopeItems":
					var scope = (LogScope)row;
					scope.LogScopeItems = new LogScopeItemCollection();
					scope.LogScopeItems.AddRange(this.LogScopeItems.Where(o => o.LogScopeId == scope.LogScopeId).Select(o => Copy<LogScopeItem>(o)));
					return scope.LogScopeItems;
				case "LogScopeItemCategories":
					var item = (LogScopeItem)row;
					item.LogScopeItemCategories = new LogScopeItemCategoryCollection();
					item.LogScopeItemCategories.AddRange(this.LogScopeItemCategories.Where(o => o.LogScopeItemId == item.LogScopeItemId).Select(o => Copy<LogScopeItemCategory>(o)));
					return item.LogScopeItemCategories;
				case "LogScope":
					var parentItem = (LogScopeItem)row;
					parentItem.LogScope = this.LogScopes.Where(o => o.LogScopeId == parentItem.LogScopeId).Select(o => Copy<LogScope>(o)).FirstOrDefault();
					return parentItem.LogScope;
				default:
					var category = (LogScopeItemCategory)row;
					category.LogScopeItem = this.LogScopeItems.Where(o => o.LogScopeItemId == category.LogScopeItemId).Select(o => Copy<LogScopeItem>(o)).FirstOrDefault();
					return category.LogScopeItem;
			}
		}

		/// <summary>
		/// A new row of type T with the value and text fields of the given object, without
		/// relations, marked Unchanged.
		/// </summary>
		internal static T Copy<T>(object item) where T : ServiceDataRowBase, new()
		{
			var copy = new T();
			foreach (var property in typeof(T).GetProperties().Where(o => o.CanWrite && (o.PropertyType.IsValueType || o.PropertyType == typeof(string))))
			{
				var source = item.GetType().GetProperty(property.Name);
				if (source != null)
					property.SetValue(copy, source.GetValue(item));
			}
			copy.SetDataRowContext(null, DataRowState.Unchanged, null);
			return copy;
		}

		private static object GetValue(object row, string fieldName)
		{
			return row.GetType().GetProperty(fieldName)?.GetValue(row);
		}

		private static int Compare(object value, object operand)
		{
			if (value == null || operand == null)
				return value == null && operand == null ? 0 : (value == null ? -1 : 1);
			if (value is Enum || value.GetType() != operand.GetType() && !(value is string))
			{
				value = Convert.ToDecimal(value);
				operand = Convert.ToDecimal(operand);
			}
			if (value is string)
				return string.Compare((string)value, Convert.ToString(operand), StringComparison.OrdinalIgnoreCase);
			return Comparer<object>.Default.Compare(value, operand);
		}

		#endregion

		#region Fields

		private static readonly string[] NavigationNames = { "LogScopeItemCategories", "LogScopeItems", "LogScopeItem", "LogScope" };

		#endregion
	}
}
