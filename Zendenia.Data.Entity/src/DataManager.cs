using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

namespace Zendenia.Data.Entity
{
	/// <summary>
	/// Runs the storage managers' queries on Entity Framework: filters and sort items of the
	/// criteria become LINQ expressions on an IQueryable, and reads, counts, saves and commands go
	/// through the context.
	/// </summary>
	public static class DataManager
	{
		#region Public Static Methods

		/// <summary>
		/// Returns the first entity of the query, or null.
		/// </summary>
		public static Task<TEntity> GetEntityObjectAsync<TEntity>(IQueryable<TEntity> query)
		{
			return query.FirstOrDefaultAsync();
		}
		/// <summary>
		/// Returns the entities of the query.
		/// </summary>
		public static Task<List<TEntity>> GetEntityObjectsAsync<TEntity>(IQueryable<TEntity> query)
		{
			return query.ToListAsync();
		}
		/// <summary>
		/// Returns the number of entities of the query.
		/// </summary>
		public static Task<long> GetEntityObjectCountAsync<TEntity>(IQueryable<TEntity> query)
		{
			return query.LongCountAsync();
		}
		/// <summary>
		/// Saves the changes of the context; returns the number of rows written.
		/// </summary>
		public static Task<int> SaveChangesAsync(DbContext context)
		{
			return context.SaveChangesAsync();
		}
		/// <summary>
		/// Runs the commands in order, their parameter values bound by position as @p0, @p1 ...;
		/// with UseTransaction all of them in one transaction. Returns the number of rows affected.
		/// </summary>
		public static async Task<int> ExecuteAsync(DbContext context, SqlQueryCollection queries)
		{
			var result = 0;
			if (queries == null || queries.Count == 0)
				return result;
			using (var transaction = queries.UseTransaction ? context.Database.BeginTransaction() : null)
			{
				foreach (var query in queries)
				{
					if (query.IsValid)
						result += await context.Database.ExecuteSqlCommandAsync(query.Sql.ToString(), query.ParameterValues.ToArray()).ConfigureAwait(false);
				}
				transaction?.Commit();
			}
			return result;
		}
		/// <summary>
		/// Filters the query by a criteria filter: its items and child filters joined by its
		/// logical operator, each item's field named by getFieldName. An empty filter leaves the
		/// query as it is.
		/// </summary>
		public static IQueryable<TEntity> PrepareFilter<TEntity, TField>(IQueryable<TEntity> query, Filter<TField> filter, Func<IFilterItem, string> getFieldName)
		{
			var parameter = Expression.Parameter(typeof(TEntity), "o");
			var body = GetExpression(parameter, filter, getFieldName);
			if (body == null)
				return query;
			return query.Where(Expression.Lambda<Func<TEntity, bool>>(body, parameter));
		}
		/// <summary>
		/// Sorts the query by the sort items in order, each item's field named by getFieldName.
		/// No sort items leave the query as it is.
		/// </summary>
		public static IQueryable<TEntity> PrepareSort<TEntity, TField>(IQueryable<TEntity> query, IEnumerable<SortItem<TField>> sortItems, Func<SortItem<TField>, string> getFieldName)
		{
			if (sortItems == null)
				return query;
			var isFirst = true;
			foreach (var sortItem in sortItems)
			{
				var parameter = Expression.Parameter(typeof(TEntity), "o");
				var member = Expression.PropertyOrField(parameter, getFieldName(sortItem));
				var methodName = (isFirst ? "OrderBy" : "ThenBy") + (sortItem.Ascending ? string.Empty : "Descending");
				query = query.Provider.CreateQuery<TEntity>(Expression.Call(typeof(Queryable), methodName, new[] { typeof(TEntity), member.Type },
					query.Expression, Expression.Quote(Expression.Lambda(member, parameter))));
				isFirst = false;
			}
			return query;
		}
		/// <summary>
		/// Filters the query by one field; a value that is a list (other than a string) is
		/// compared as a list.
		/// </summary>
		public static IQueryable<TEntity> AddFilter<TEntity>(IQueryable<TEntity> query, string fieldName, ComparisonOperator comparisonOperator, object value)
		{
			var parameter = Expression.Parameter(typeof(TEntity), "o");
			var body = GetExpression(parameter, fieldName, comparisonOperator, value, value is IEnumerable && !(value is string));
			return query.Where(Expression.Lambda<Func<TEntity, bool>>(body, parameter));
		}

		#endregion

		#region Private Static Methods

		/// <summary>
		/// The condition of a filter item, or of a filter and its children; null when it holds
		/// no condition.
		/// </summary>
		private static Expression GetExpression(ParameterExpression parameter, IFilterItem filter, Func<IFilterItem, string> getFieldName)
		{
			if (filter == null)
				return null;
			var subFilters = filter.GetSubFilters();
			if (subFilters == null)
				return GetExpression(parameter, getFieldName != null ? getFieldName(filter) : filter.FieldName, filter.ComparisonOperator, filter.Value, filter.ValueIsArray);
			Expression result = null;
			foreach (var subFilter in subFilters)
			{
				var expression = GetExpression(parameter, subFilter, getFieldName);
				if (expression == null)
					continue;
				if (result == null)
					result = expression;
				else
					result = filter.LogicalOperator == LogicalOperator.Or ? Expression.OrElse(result, expression) : Expression.AndAlso(result, expression);
			}
			return result;
		}
		/// <summary>
		/// The condition on one field, as the SQL provider writes it: a list matches by its
		/// members (NotEqual and NotIn: by none); null is IS NULL (the negating operators: IS NOT
		/// NULL); Like and In find the text anywhere in the field, StartsWith and EndsWith at its
		/// ends; BitwiseEqual checks that all bits of the value are set, BitwiseNotEqual that none
		/// is.
		/// </summary>
		private static Expression GetExpression(ParameterExpression parameter, string fieldName, ComparisonOperator comparisonOperator, object value, bool valueIsArray)
		{
			Expression member = Expression.PropertyOrField(parameter, fieldName);
			var type = member.Type;
			if (valueIsArray)
			{
				var values = ((IEnumerable)value ?? new object[0]).Cast<object>().Select(o => GetValue(o, type)).ToList();
				var list = typeof(DataManager).GetMethod(nameof(GetList), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(type).Invoke(null, new object[] { values });
				Expression contains = Expression.Call(typeof(Enumerable), nameof(Enumerable.Contains), new[] { type }, GetParameter(list, typeof(List<>).MakeGenericType(type)), member);
				return comparisonOperator == ComparisonOperator.NotEqual || comparisonOperator == ComparisonOperator.NotIn ? Expression.Not(contains) : contains;
			}
			if (value == null)
			{
				if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
					member = Expression.Convert(member, type = typeof(Nullable<>).MakeGenericType(type));
				var nullValue = Expression.Constant(null, type);
				switch (comparisonOperator)
				{
					case ComparisonOperator.NotEqual:
					case ComparisonOperator.NotLike:
					case ComparisonOperator.NotIn:
					case ComparisonOperator.BitwiseNotEqual:
						return Expression.NotEqual(member, nullValue);
					default:
						return Expression.Equal(member, nullValue);
				}
			}
			switch (comparisonOperator)
			{
				case ComparisonOperator.Like:
				case ComparisonOperator.In:
				case ComparisonOperator.NotLike:
				case ComparisonOperator.NotIn:
				case ComparisonOperator.StartsWith:
				case ComparisonOperator.EndsWith:
					if (type != typeof(string))
						member = Expression.Call(member, type.GetMethod(nameof(object.ToString), Type.EmptyTypes));
					var text = GetParameter(Convert.ToString(value, CultureInfo.InvariantCulture), typeof(string));
					var methodName = comparisonOperator == ComparisonOperator.StartsWith ? nameof(string.StartsWith) : comparisonOperator == ComparisonOperator.EndsWith ? nameof(string.EndsWith) : nameof(string.Contains);
					Expression match = Expression.Call(member, typeof(string).GetMethod(methodName, new[] { typeof(string) }), text);
					return comparisonOperator == ComparisonOperator.NotLike || comparisonOperator == ComparisonOperator.NotIn ? Expression.Not(match) : match;
			}
			var operand = GetParameter(GetValue(value, type), type);
			if (type == typeof(string))
			{
				member = Expression.Call(typeof(string).GetMethod(nameof(string.Compare), new[] { typeof(string), typeof(string) }), member, operand);
				operand = Expression.Constant(0);
			}
			switch (comparisonOperator)
			{
				case ComparisonOperator.NotEqual:
					return Expression.NotEqual(member, operand);
				case ComparisonOperator.LessThan:
					return Expression.LessThan(member, operand);
				case ComparisonOperator.LessThanOrEqual:
					return Expression.LessThanOrEqual(member, operand);
				case ComparisonOperator.GreaterThan:
					return Expression.GreaterThan(member, operand);
				case ComparisonOperator.GreaterThanOrEqual:
					return Expression.GreaterThanOrEqual(member, operand);
				case ComparisonOperator.BitwiseEqual:
					return Expression.Equal(Expression.And(member, operand), operand);
				case ComparisonOperator.BitwiseNotEqual:
					return Expression.Equal(Expression.And(member, operand), Expression.Convert(Expression.Constant(0), type));
				default:
					return Expression.Equal(member, operand);
			}
		}
		/// <summary>
		/// The value in the field's type, e.g. an Int32 filter value for an Int64 field.
		/// </summary>
		private static object GetValue(object value, Type type)
		{
			var valueType = Nullable.GetUnderlyingType(type) ?? type;
			if (value == null || valueType.IsInstanceOfType(value))
				return value;
			if (valueType.IsEnum)
				return Enum.ToObject(valueType, value);
			return Convert.ChangeType(value, valueType, CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// The value as a captured variable, so that Entity Framework sends it as a parameter.
		/// </summary>
		private static Expression GetParameter(object value, Type type)
		{
			return (Expression)typeof(DataManager).GetMethod(nameof(GetCapturedValue), BindingFlags.NonPublic | BindingFlags.Static)
				.MakeGenericMethod(type).Invoke(null, new[] { value });
		}
		private static Expression GetCapturedValue<T>(object value)
		{
			var item = (T)value;
			Expression<Func<T>> expression = () => item;
			return expression.Body;
		}
		private static List<T> GetList<T>(List<object> values)
		{
			return values.Cast<T>().ToList();
		}

		#endregion
	}
}
