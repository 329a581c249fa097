/*
 * Checks ParameterCollection's typed lookups and the JSON round trip of a service row list through
 * SerializerManager.Current.
 */
using Xunit;
using Zendenia.Data;
using Zendenia.Serialization;
using Row = Zendenia.Data.Tests.EntityManagerTests.Row;

namespace Zendenia.Data.Tests
{
	public class WireTests
	{
		[Fact]
		public void ParametersReadTheFirstMatchAndFallBackOnMissingOrBadValues()
		{
			var parameters = new ParameterCollection();
			parameters.Add("a", "x");
			// Duplicate names are kept; lookups read the first, so "a" gives "x".
			parameters.Add("a", "y");
			parameters.Add("flag", true);

			Assert.Equal("x", parameters.ValueToString("a", null));
			Assert.True(parameters.ValueToBoolean("flag", false));
			// "x" cannot be read as a number, so null comes back instead of an exception.
			Assert.Null(parameters.ValueToNullableInt64("a"));
			Assert.Equal("d", parameters.ValueToString("missing", "d"));
			// Although "a" exists, the default 3 comes back, its text counting as a bad value for
			// this lookup.
			Assert.Equal(3, parameters.ValueToObject("a", 3));
			// Remove takes both entries named "a", leaving only "flag".
			parameters.Remove("a");
			Assert.Single(parameters);
		}

		[Fact]
		public void ServiceRowListsKeepTotalsDeletedKeysAndRowStatesOnTheWire()
		{
			var list = new ServiceDataRowCollectionItem<Row>(new[] { new Row("1", "a", DataRowState.Modified) });
			list.TotalRowCount = 12;
			list.DeletedItemKeys.Add("2");

			var json = SerializerManager.Current.SerializeObject(list);
			var copy = SerializerManager.Current.Deserialize<ServiceDataRowCollectionItem<Row>>(json);

			Assert.Equal(12, ((ITotalRowCount)copy).TotalRowCount);
			Assert.Equal(new[] { "2" }, copy.DeletedItemKeys);
			// The DataRowStateIs properties are not written, yet the row's state is still restored
			// through its context below.
			Assert.DoesNotContain("DataRowStateIs", json);
			var row = Assert.Single(((IDataRowProvider<Row>)copy).DataItems);
			Assert.Equal(("a", "1", DataRowState.Modified), (row.Name, row.DataRowContext.Key, DataRowContextManager.GetDataRowState(row)));
		}
	}
}
