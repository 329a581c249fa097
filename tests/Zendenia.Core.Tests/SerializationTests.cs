/*
 * Checks that SerializerManager reads back what it writes for each DataType. Numbers keep their
 * invariant form under a comma-decimal culture. The tests cover the text forms of Geometry and
 * Geography, the JSON form of InstanceItemCollection with its fallback, property renaming,
 * exclusion and ordering, and conversion from XML to JSON and back.
 */
using System;
using System.Xml.Linq;
using Xunit;
using Zendenia.Data;
using Zendenia.Reflection;
using Zendenia.Serialization;

namespace Zendenia.Core.Tests
{
	public class SerializationTests
	{
		private class Item
		{
			public string Name { get; set; }
			public string Secret { get; set; }
			public int Amount { get; set; }
		}

		[Fact]
		public void TypedValuesReadBackWhatTheyWrite()
		{
			var manager = SerializerManager.Current;
			var values = new object[]
			{
				true, 'x', new DateTime(2020, 1, 2, 3, 4, 5), new DateTimeOffset(2020, 1, 2, 3, 4, 5, TimeSpan.Zero), 1.5m, 2.25d, (byte)7,
				(short)-3, 123456, 1234567890123L, 0.5f, "text", new TimeSpan(1, 2, 3, 4), Guid.NewGuid()
			};
			foreach (var value in values)
			{
				// DataTypeManager maps the runtime type to the DataType that both serialization
				// calls use.
				var type = DataTypeManager.GetDataType(value.GetType());
				Assert.Equal(value, manager.Deserialize(manager.SerializeObject(value, type), type));
			}
			// Text that cannot be parsed gives null rather than an exception. In an array, bad
			// entries are dropped, so "1;x;3" gives 1 and 3.
			Assert.Null(manager.Deserialize("x", DataType.Int32));
			Assert.Equal(new[] { 1, 3 }, (int[])manager.DeserializeArray("1;x;3", DataType.Int32));
			// The semicolon separates array items, so an item that contains one must survive as
			// the single item "a;b".
			Assert.Equal(new[] { "a;b", "c" }, (string[])manager.DeserializeArray(manager.SerializeArray(new[] { "a;b", "c" }), DataType.String));
			// Numbers keep the invariant form where a comma is the decimal mark.
			var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				Assert.Equal("1.5;2", manager.SerializeArray(new[] { 1.5m, 2m }));
				Assert.Equal(new[] { 1.5m, 2m }, (decimal[])manager.DeserializeArray("1.5;2", DataType.Decimal));
				Assert.Equal(2.25d, manager.Deserialize(manager.SerializeObject(2.25d, DataType.Double), DataType.Double));
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}

			// The coordinate system id and the text form both survive the round trip.
			var geometry = (Geometry)manager.Deserialize(manager.SerializeObject(Geometry.FromText(4326, "POINT(1 2)"), DataType.Geometry), DataType.Geometry);
			Assert.Equal(4326, geometry.CoordinateSystemId);
			Assert.Equal("POINT(1 2)", geometry.TextValue);
			var geography = (Geography)manager.Deserialize("4326.G.<gml:Point>1.5 2</gml:Point>", DataType.Geography);
			Assert.Equal("<gml:Point>1.5 2</gml:Point>", geography.GmlValue);
			// Bare text without the serialized prefix does not deserialize, and null is returned.
			Assert.Null(Geometry.Deserialize("POINT(1 2)"));
		}

		[Fact]
		public void CollectionsReadBackAndBadTextGivesTheDefault()
		{
			var items = new InstanceItemCollection();
			items.Add("A.Factory, A", "{\"x\":1}");
			items.Add("B.Factory, B", null);

			// Factory names and contexts round-trip, and a null Context stays null.
			var copy = InstanceItemCollection.Deserialize(items.Serialize());

			Assert.Equal(2, copy.Count);
			Assert.Equal("A.Factory, A", copy[0].FactoryTypeName);
			Assert.Equal("{\"x\":1}", copy[0].Context);
			Assert.Null(copy[1].Context);
			var fallback = new InstanceItemCollection();
			// Text that is not JSON, or is only blank, returns the given fallback instance itself.
			Assert.Same(fallback, InstanceItemCollection.Deserialize("not json", fallback));
			Assert.Same(fallback, InstanceItemCollection.Deserialize("  ", fallback));
		}

		[Fact]
		public void PropertyRulesExcludeRenameAndOrder()
		{
			var propertyItems = new PropertyItemCollection();
			// The rename matches Amount although "amount" is lower case. The exclusion applies
			// only to OtherEntity, so Item still writes Name.
			propertyItems.AddRenamedItem("amount", "Total");
			propertyItems.AddExcludedItem("Name", "OtherEntity");
			var value = new Item { Name = "n", Secret = "s", Amount = 5 };

			// DisplayPositionPolicy.Name orders properties by their written names, so Total comes
			// after Secret.
			var json = SerializerManager.Current.SerializeBusinessObject(value, Formatting.None, true, propertyItems, DisplayPositionPolicy.Name, null);
			var excluded = new SerializerSettings();
			// "secret" is excluded for Item regardless of case, and Secret drops out of the second
			// result.
			excluded.PropertyItems.AddExcludedItem("secret", "Item");

			Assert.Equal("{\"Name\":\"n\",\"Secret\":\"s\",\"Total\":5}", json);
			Assert.Equal("{\"Name\":\"n\",\"Amount\":5}", SerializerManager.Current.SerializeObject(value, excluded));
		}

		[Fact]
		public void XmlTurnsIntoJsonAndBack()
		{
			var xml = XDocument.Parse("<order><id>7</id><line>a</line><line>b</line></order>");

			// The root element is not written. Repeated line elements become an array, and values
			// stay strings. DeserializeXml is told the root name "order" to rebuild it.
			var json = SerializerManager.Current.SerializeXml(xml, true);
			var back = SerializerManager.Current.DeserializeXml(json, "order");

			Assert.Equal("{\"id\":\"7\",\"line\":[\"a\",\"b\"]}", json);
			Assert.True(XNode.DeepEquals(xml.Root, back.Root));
		}
	}
}
