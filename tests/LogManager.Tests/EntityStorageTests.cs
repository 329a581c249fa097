/*
 * Checks the EF6 data layer without opening a database. DataManager's filter and sort builders are
 * first run as LINQ over three item rows in memory, where each filter case is traced to the ids it
 * keeps. The model is then loaded from the embedded csdl, ssdl and msl resources into a
 * MetadataWorkspace, its mapping views are generated and the entity classes are resolved. Finally
 * the same filter and sort, applied to a context's query, are turned into SQL text and checked for
 * the expected join, LIKE and ordering.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Xunit;
using Zendenia.Data;
using Zendenia.LogManager.Data.Entity.Entities;
using Zendenia.LogManager.Data.Entity.Model;
using Zendenia.LogManager.Data.Fields;
using DataManager = Zendenia.Data.Entity.DataManager;

namespace Zendenia.LogManager.Tests
{
	/// <summary>
	/// 014's EF6 storage without a database: the criteria filters and sorts as LINQ over rows in
	/// memory, and its model loaded from the embedded resources into Entity Framework's metadata,
	/// where the same queries are translated to SQL Server's SQL.
	/// </summary>
	public class EntityStorageTests
	{
		/// <summary>
		/// Items 2 and 3 share a creation time, which lets the sort test show the tie-break. Item 3
		/// has a null title, which is used by the null and greater-than filters.
		/// </summary>
		private static readonly LogScopeItem[] Items =
		{
			new LogScopeItem { LogScopeItemId = 1, LogScopeId = 7, EventTypeId = 2, Title = "Order failed", Message = "db timeout", CreatedTime = new DateTime(2024, 5, 1, 8, 1, 0) },
			new LogScopeItem { LogScopeItemId = 2, LogScopeId = 7, EventTypeId = 4, Title = "Order sent", Message = "ok", CreatedTime = new DateTime(2024, 5, 1, 8, 3, 0) },
			new LogScopeItem { LogScopeItemId = 3, LogScopeId = 8, EventTypeId = 6, Title = null, Message = "db retry", CreatedTime = new DateTime(2024, 5, 1, 8, 3, 0) },
		};

		/// <summary>
		/// The filter is applied first and the sort second. Without sort items the rows keep the
		/// array's order, which the expected ids rely on.
		/// </summary>
		private static long[] Select(Filter<LogScopeItemField> filter, params SortItem<LogScopeItemField>[] sortItems)
		{
			var query = DataManager.PrepareFilter(Items.AsQueryable(), filter, o => o.FieldName);
			return DataManager.PrepareSort(query, sortItems, o => o.FieldName).Select(o => o.LogScopeItemId).ToArray();
		}

		/// <summary>
		/// A null value is cast to string to pick an overload. Otherwise dynamic picks the
		/// AddFilterItem overload from the runtime type, such as long[], int or DateTime.
		/// </summary>
		private static Filter<LogScopeItemField> Filter(LogScopeItemField field, ComparisonOperator comparisonOperator, object value)
		{
			var filter = new Filter<LogScopeItemField>();
			if (value == null)
				filter.AddFilterItem(field, comparisonOperator, (string)null);
			else
				filter.AddFilterItem(field, comparisonOperator, (dynamic)value);
			return filter;
		}

		[Fact]
		public void FiltersAndSortItemsBecomeConditionsAndOrderOnTheQuery()
		{
			// Like matches anywhere in the text: "db timeout" and "db retry" contain "db", while
			// "ok" does not.
			Assert.Equal(new long[] { 1, 3 }, Select(Filter(LogScopeItemField.Message, ComparisonOperator.Like, "db")));
			Assert.Equal(new long[] { 2 }, Select(Filter(LogScopeItemField.Message, ComparisonOperator.NotLike, "db")));
			Assert.Equal(new long[] { 3 }, Select(Filter(LogScopeItemField.Message, ComparisonOperator.StartsWith, "db r")));
			// Equal with an array means "in the list": scope 7 matches items 1 and 2, and 9
			// matches nothing.
			Assert.Equal(new long[] { 1, 2 }, Select(Filter(LogScopeItemField.LogScopeId, ComparisonOperator.Equal, new long[] { 7, 9 })));
			Assert.Equal(new long[] { 3 }, Select(Filter(LogScopeItemField.LogScopeId, ComparisonOperator.NotEqual, new long[] { 7, 9 })));
			// An int value is compared against the long scope id field.
			Assert.Equal(new long[] { 3 }, Select(Filter(LogScopeItemField.LogScopeId, ComparisonOperator.Equal, 8)));
			Assert.Equal(new long[] { 3 }, Select(Filter(LogScopeItemField.Title, ComparisonOperator.Equal, null)));
			// "Order sent" sorts after "Order g" and "Order failed" before it. The null title of
			// item 3 fails the comparison.
			Assert.Equal(new long[] { 2 }, Select(Filter(LogScopeItemField.Title, ComparisonOperator.GreaterThan, "Order g")));
			// Only the two rows created at 8:03 are at or after 8:02.
			Assert.Equal(new long[] { 2, 3 }, Select(Filter(LogScopeItemField.CreatedTime, ComparisonOperator.GreaterThanOrEqual, new DateTime(2024, 5, 1, 8, 2, 0))));
			// Only type 6 has both bits of 6 set. Types 2 and 4 each have just one of them.
			Assert.Equal(new long[] { 3 }, Select(Filter(LogScopeItemField.EventTypeId, ComparisonOperator.BitwiseEqual, 6)));

			// The items of a filter join by its logical operator, child filters among them, as the
			// category lookup by several keys asks: (scope 7 and type 4) or (scope 8).
			var keys = new Filter<LogScopeItemField>(LogicalOperator.Or);
			var first = keys.AddChildFilter(LogicalOperator.And);
			first.AddFilterItem(LogScopeItemField.LogScopeId, ComparisonOperator.Equal, 7L);
			first.AddFilterItem(LogScopeItemField.EventTypeId, ComparisonOperator.Equal, 4);
			keys.AddChildFilter(LogicalOperator.And).AddFilterItem(LogScopeItemField.LogScopeId, ComparisonOperator.Equal, 8L);
			// Item 2 satisfies the first child (scope 7, type 4), item 3 the second (scope 8), and
			// item 1 neither.
			Assert.Equal(new long[] { 2, 3 }, Select(keys));

			// A filter with no items keeps every row.
			Assert.Equal(new long[] { 1, 2, 3 }, Select(new Filter<LogScopeItemField>()));
			// Descending time puts item 1 last. Items 2 and 3 tie at 8:03 and are ordered by
			// descending scope id, 8 before 7, giving 3, 2, 1.
			Assert.Equal(new long[] { 3, 2, 1 }, Select(null, new SortItem<LogScopeItemField>(LogScopeItemField.CreatedTime, false), new SortItem<LogScopeItemField>(LogScopeItemField.LogScopeId, false)));
			// Filters given by field name chain as an AND: event type 2 and a message containing
			// "time" leave item 1 only.
			var eventList = DataManager.AddFilter(DataManager.AddFilter(Items.AsQueryable(), "EventTypeId", ComparisonOperator.Equal, 2), "Message", ComparisonOperator.Like, "time");
			Assert.Equal(new long[] { 1 }, eventList.Select(o => o.LogScopeItemId).ToArray());
		}

		[Fact]
		public void ModelLoadsFromItsResourcesAndTranslatesTheQueriesForSqlServer()
		{
			var assembly = typeof(LogManagerEntities).Assembly;
			var workspace = new MetadataWorkspace(new[] { "Model.Model.csdl", "Model.Model.ssdl", "Model.Model.msl" }.Select(o => "res://Zendenia.LogManager.Data.Entity/" + o), new[] { assembly });
			var errors = new List<EdmSchemaError>();
			Assert.Equal(6, ((StorageMappingItemCollection)workspace.GetItemCollection(DataSpace.CSSpace)).GenerateViews(errors).Count);
			// Generating the mapping views checks the conceptual-to-storage mapping, and no schema
			// errors may be reported.
			Assert.Empty(errors);
			// Loading the assembly maps the CLR entity classes into the object space, which is
			// needed before GetClrType can resolve them.
			workspace.LoadFromAssembly(assembly);
			var objectItems = (ObjectItemCollection)workspace.GetItemCollection(DataSpace.OSpace);
			Assert.Equal(new[] { typeof(LogScope), typeof(LogScopeItem), typeof(LogScopeItemCategory) }, workspace.GetItems<EntityType>(DataSpace.OSpace).Select(objectItems.GetClrType).OrderBy(o => o.Name));

			// The context of a server's storage manager, on the connection string named LogManagerEntities.
			Portal.Use(false);
			// The factory of a server configuration hands out the EF storage manager, which is
			// disposed straight away.
			using (var storageManager = new StorageManagerFactory().GetStorageManager(null))
				Assert.IsType<StorageManager>(storageManager);
			using (var context = new LogManagerEntities())
			{
				var query = DataManager.PrepareFilter(context.LogScopeItem.AsNoTracking().Include("LogScopeItemCategory"), Filter(LogScopeItemField.Message, ComparisonOperator.Like, "db"), o => o.FieldName);
				// ToString on the composed query yields the SQL the provider generates. The
				// Include produces the outer join, the Like filter a parameterised LIKE and the
				// sort item a descending ORDER BY.
				var sql = DataManager.PrepareSort(query, new[] { new SortItem<LogScopeItemField>(LogScopeItemField.CreatedTime, false) }, o => o.FieldName).ToString();
				Assert.Contains("FROM  [dbo].[LogScopeItem] AS [Extent1]", sql);
				Assert.Contains("LEFT OUTER JOIN [dbo].[LogScopeItemCategory]", sql);
				Assert.Contains("[Extent1].[Message] LIKE @p__linq__0", sql);
				Assert.Contains("[CreatedTime] DESC", sql);
			}
		}
	}
}
