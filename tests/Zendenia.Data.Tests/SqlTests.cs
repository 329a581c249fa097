/*
 * Checks the SQL text that SqlManager builds and the parameter values it collects alongside.
 * Filter trees of Field items become WHERE clauses, and FieldItem metadata drives the column
 * lists, keys and concurrency checks of select, count, insert, update and delete. The provider
 * decides quoting and placeholder text: SqlServerProvider brackets names and writes "?", while
 * NamedParameterProvider numbers its placeholders. The last fact reaches SqlServerProvider's
 * script splitter through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Transactions;
using Xunit;
using Zendenia.Data;

namespace Zendenia.Data.Tests
{
	public class SqlTests
	{
		public enum Field { Id, Name, Kind }

		public class Order
		{
			public int Id { get; set; }
			public string Name { get; set; }
			public int Version { get; set; }
			public int Number { get; set; }
		}

		/// <summary>
		/// Numbers its placeholders, so the order of the parameter values can be read from the text.
		/// </summary>
		class NamedParameterProvider : SqlProvider
		{
			public override string GetParameterName(int? index) => "@p" + index;
		}

		/// <summary>
		/// Id is the key, Version the concurrency field and Number generated; the facts show Number
		/// left out of inserts and updates and Version added to the update's WHERE.
		/// </summary>
		static readonly FieldItem[] Fields =
		{
			new FieldItem { FieldName = "Id", ValueDataType = DataType.Int32, IsPrimaryKey = true },
			new FieldItem { FieldName = "Name", ValueDataType = DataType.String },
			new FieldItem { FieldName = "Version", ValueDataType = DataType.Int32, ConcurrencyMode = ConcurrencyMode.Fixed },
			new FieldItem { FieldName = "Number", ValueDataType = DataType.Int32, IsGenerated = true },
		};
		static readonly Order Item = new Order { Id = 7, Name = "O'Neil", Version = 3, Number = 9 };

		/// <summary>
		/// Two items joined by AND plus an OR group; the null comparison value becomes IS NULL.
		/// </summary>
		static Filter<Field> NewFilter()
		{
			var filter = new Filter<Field>();
			filter.AddFilterItem(Field.Name, ComparisonOperator.Like, "abc");
			filter.AddFilterItem(Field.Id, ComparisonOperator.In, new[] { 3L, 4L });
			var child = filter.AddChildFilter(LogicalOperator.Or);
			child.AddFilterItem(Field.Kind, ComparisonOperator.GreaterThan, 2);
			child.AddFilterItem(Field.Kind, ComparisonOperator.Equal, (string)null);
			return filter;
		}

		[Fact]
		public void FilterTreeGivesWhereTextAndParameters()
		{
			var filter = NewFilter();
			var query = new SqlManager(new SqlServerProvider()).GetSqlWhereQuery(filter, null);

			// ToString writes the values inline, while the SQL below uses placeholders.
			Assert.Equal("(Name LIKE 'abc') AND (Id IN (3,4)) AND ((Kind > 2) OR (Kind IS NULL))", filter.ToString());
			// The LIKE and greater-than values become placeholders, the numeric IN list is written
			// inline, and IS NULL needs no value, so only two values are collected.
			Assert.Equal("([Name] LIKE ?) AND ([Id] IN (3,4)) AND (([Kind] > ?) OR ([Kind] IS NULL))", query.Sql.ToString());
			// The LIKE value is wrapped in % on both sides.
			Assert.Equal(new object[] { "%abc%", 2 }, query.ParameterValues);
			// An empty filter gives no WHERE at all.
			Assert.Null(new SqlManager(new SqlProvider()).GetSqlWhere(new Filter<Field>()));

			// Enum values, as an array or as a projection, are written as their numbers.
			var kinds = new Filter<Field>();
			// BitwiseEqual is written as "& ? = ?", so the value 4 is passed twice.
			kinds.AddFilterItem(Field.Kind, ComparisonOperator.BitwiseEqual, 4);
			kinds.AddFilterItem(Field.Id, ComparisonOperator.In, new[] { 1, 2 }.Select(o => (Field)o));
			var item = new FilterItem();
			// With Id=0, Name=1 and Kind=2 in the enum, the stored value becomes "1;2".
			item.SetFilter(ComparisonOperator.In, new[] { Field.Name, Field.Kind });
			var kindQuery = new SqlManager(new SqlServerProvider()).GetSqlWhereQuery(kinds, null);
			Assert.Equal("([Kind] & ? = ?) AND ([Id] IN (1,2))", kindQuery.Sql.ToString());
			Assert.Equal(new object[] { 4, 4 }, kindQuery.ParameterValues);
			Assert.Equal("1;2", item.Value);
		}

		[Fact]
		public void SelectJoinsPagesAndSortsAndCountCountsDistinctRows()
		{
			var manager = new SqlManager(new SqlServerProvider());
			var relations = new RelationItemCollection();
			var relation = new RelationItem { SourceAlias = "Orders", RelatedTableName = "Customers", RelatedAlias = "c", RelationType = RelationType.Left };
			relation.Fields.Add(new RelationFieldItem { SourceFieldName = "CustomerId", RelatedFieldName = "Id" });
			relations.Add(relation);
			var sortItems = new SortItemCollection<Field>();
			sortItems.Add(Field.Name, false);
			sortItems.Add(Field.Id, true);
			var where = " WHERE ([Orders].[Name] LIKE ?) AND ([Orders].[Id] IN (3,4)) AND (([Orders].[Kind] > ?) OR ([Orders].[Kind] IS NULL))";

			// With relations, every column is qualified by the source table; of the two numbers
			// only 10 appears in the text, as TOP 10.
			var select = manager.GetSqlSelectQuery("Orders", Fields, NewFilter(), sortItems, 20, 10, relations);
			var count = manager.GetSqlSelectCountQuery("Orders", NewFilter(), relations);

			// A sort item added with false is written "desc", one added with true has no
			// direction.
			Assert.Equal("SELECT DISTINCT TOP 10 [Orders].[Id],[Orders].[Name],[Orders].[Version],[Orders].[Number] FROM [Orders] LEFT JOIN [Customers] [c] ON [Orders].[CustomerId]=[c].[Id]" + where + " ORDER BY [Orders].[Name] desc,[Orders].[Id]", select.Sql.ToString());
			Assert.Equal(new object[] { "%abc%", 2 }, select.ParameterValues);
			// The count wraps the same DISTINCT select of [Orders].* in a subquery aliased A.
			Assert.Equal("SELECT COUNT(*) FROM (SELECT DISTINCT [Orders].* FROM [Orders] LEFT JOIN [Customers] [c] ON [Orders].[CustomerId]=[c].[Id]" + where + ") AS A", count.Sql.ToString());
			// Without relations names stay unqualified, and a space is left where the WHERE would
			// go.
			Assert.Equal("SELECT DISTINCT [Id],[Name] FROM [Orders] ", manager.GetSqlSelectQuery("Orders", new[] { Fields[0], Fields[1] }, null, null, null, null).Sql.ToString());
			Assert.Equal("SELECT COUNT(*) FROM [Orders]", manager.GetSqlSelectCountQuery("Orders", null).Sql.ToString());
		}

		[Fact]
		public void InsertUpdateAndDeleteTakeTheItemValuesAsParameters()
		{
			var manager = new SqlManager(new SqlServerProvider());
			// The generated Number is left out; values follow the field order.
			var insert = manager.GetSqlInsertQuery("Orders", Fields, Item, null);
			var delete = manager.GetSqlDeleteQuery("Orders", Fields, Item, null);
			// SET values come first; the WHERE placeholders number on after them.
			var update = new SqlManager(new NamedParameterProvider()).GetSqlUpdateQuery("Orders", Fields, Item, null);
			var updateFromValues = manager.GetSqlUpdateQuery("Orders", Fields, new Dictionary<string, object> { { "Id", 7 }, { "Name", "x" } });

			Assert.Equal("INSERT INTO [Orders]([Id],[Name],[Version]) VALUES(?,?,?)", insert.Sql.ToString());
			Assert.Equal(new object[] { 7, "O'Neil", 3 }, insert.ParameterValues);
			// SET skips the key and the generated field; WHERE checks the key and Version, so
			// Version's value 3 is passed twice, and text values never enter the SQL itself.
			Assert.Equal("UPDATE [Orders] SET [Name]=@p0,[Version]=@p1 WHERE ([Id] = @p2) AND ([Version] = @p3)", update.Sql.ToString());
			Assert.Equal(new object[] { "O'Neil", 3, 7, 3 }, update.ParameterValues);
			// From a dictionary, the key field goes to WHERE and the rest to SET; Version is
			// absent, so there is no concurrency check.
			Assert.Equal("UPDATE [Orders] SET [Name]=? WHERE [Id] = ?", updateFromValues.Sql.ToString());
			Assert.Equal(new object[] { "x", 7 }, updateFromValues.ParameterValues);
			Assert.Equal("DELETE [Orders]  WHERE [Id] = ?", delete.Sql.ToString());
			Assert.Equal(new object[] { 7 }, delete.ParameterValues);
			// A dictionary with only the key leaves nothing to set, and the query reports itself
			// invalid.
			Assert.False(manager.GetSqlUpdateQuery("Orders", Fields, new Dictionary<string, object> { { "Id", 7 } }).IsValid);
			// A row count alone gives TOP (5) and no WHERE.
			Assert.Equal("DELETE TOP (5) [Orders] ", manager.GetSqlDeleteQuery("Orders", null, null, null, 5).Sql.ToString());
		}

		[Fact]
		public void ScriptsAreSplitIntoBatchesOnGoLines()
		{
			// GetCommandTexts is a non-public instance method, hence the binding flags.
			var split = typeof(SqlServerProvider).GetMethod("GetCommandTexts", BindingFlags.NonPublic | BindingFlags.Instance);
			var script = "CREATE TABLE A (X INT)\r\nGO\r\n/* a comment */\n\n  INSERT INTO A VALUES (1)\n  go  \nSELECT 1\r\nSELECT 2\nGO\n/* two\n lines */ SELECT 3";

			var batches = (List<string>)split.Invoke(new SqlServerProvider(), new object[] { script });

			// GO lines split batches in any case and with surrounding spaces; comments are
			// dropped, both line endings are read, and lines within a batch are rejoined with
			// Environment.NewLine.
			Assert.Equal(new[] { "CREATE TABLE A (X INT)", "INSERT INTO A VALUES (1)", "SELECT 1" + Environment.NewLine + "SELECT 2", "SELECT 3" }, batches);
		}
	}
}
