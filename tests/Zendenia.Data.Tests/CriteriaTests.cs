/*
 * Builds a FetchListCriteria through CriteriaManager with parameters, a nested filter, sort items,
 * paging and an included relation. It sends the criteria through a JSON round trip with
 * SerializerManager and checks that each part comes back with its type intact.
 */
using System.Linq;
using Xunit;
using Zendenia.Data;
using Zendenia.Serialization;

namespace Zendenia.Data.Tests
{
	public class CriteriaTests
	{
		public enum Field { Id, Name, Kind }
		public enum Relation { Children, Parent }

		[Fact]
		public void FetchListCriteriaSurviveAJsonRoundTrip()
		{
			var parameters = new ParameterCollection();
			// The parameters hold an int, an enum and an int array, and each one is read back
			// through its matching typed accessor.
			parameters.Add("ServerId", 5);
			parameters.Add("Kind", Field.Kind);
			parameters.Add("Range", new[] { 1, 2 });
			var criteria = CriteriaManager.NewFetchListCriteria<Field, Relation>("Named", parameters);
			criteria.Filter.AddFilterItem(Field.Name, ComparisonOperator.Like, "abc");
			// AddChildFilter returns the new child filter so that an In item with an array value
			// can be added to it.
			criteria.Filter.AddChildFilter(LogicalOperator.Or).AddFilterItem(Field.Id, ComparisonOperator.In, new[] { 3L, 4L });
			criteria.SortItems.Add(Field.Name, false);
			// The sort direction can be given as a bool or as a SortType, and both read back as
			// the Ascending flags false and true.
			criteria.SortItems.Add(Field.Id, SortType.Ascending);
			criteria.RowStartIndex = 20;
			criteria.RowCount = 10;
			criteria.IncludedEntities.Add(Relation.Children);

			var json = SerializerManager.Current.SerializeObject(criteria);
			var copy = SerializerManager.Current.Deserialize<FetchListCriteria<Field, Relation>>(json);

			Assert.Equal("Named", copy.CriteriaId);
			Assert.Equal(5, copy.Parameters.ValueToNullableInt32("ServerId"));
			Assert.Equal(Field.Kind, copy.Parameters.ValueToNullableEnum<Field>("Kind"));
			Assert.Equal(new[] { 1, 2 }, copy.Parameters.ValueToObject<int[]>("Range", null));
			var item = Assert.Single(copy.Filter.FilterItems);
			// The enum field is stored by its name, so FieldName reads "Name".
			Assert.Equal(("Name", ComparisonOperator.Like, "abc"), (item.FieldName, item.ComparisonOperator, (string)item.GetFieldValue()));
			var child = Assert.Single(copy.Filter.ChildFilters);
			Assert.Equal(LogicalOperator.Or, child.LogicalOperator);
			Assert.Equal(new[] { 3L, 4L }, (long[])child.FilterItems[0].GetFieldValue());
			Assert.Equal(new[] { ("Name", false), ("Id", true) }, copy.SortItems.Select(o => (o.FieldName, o.Ascending)));
			// Field turns the stored name back into the enum value.
			Assert.Equal(Field.Name, copy.SortItems[0].Field);
			Assert.Equal((20, 10), (copy.RowStartIndex, copy.RowCount));
			Assert.Equal(Relation.Children, Assert.Single(copy.IncludedEntities));
			// RelationItems on the interface must be the very same collection as IncludedEntities.
			Assert.Same(copy.IncludedEntities, ((IRelationItemsProvider)copy).RelationItems);
		}
	}
}
