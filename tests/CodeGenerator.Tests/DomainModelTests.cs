/*
 * Drives a DomainModel the way a code template would while it writes classes. One domain object
 * named Order receives properties, a string property and an index, and the test then checks the
 * type names and the type comparisons built from them. A second test covers the helpers that turn
 * names and values into C# source text. It also covers the string extensions that the object
 * conversions read through.
 */
using System;
using Xunit;
using Zendenia.CodeGenerator;

namespace CodeGenerator.Tests
{
	/// <summary>
	/// The calls a template makes on a DomainModel while it writes code.
	/// </summary>
	public class DomainModelTests
	{
		[Fact]
		public void Template_adds_properties_and_compares_their_types()
		{
			var model = new DomainModel();
			model.DomainObjects.Add(new DomainObject() { Name = "Order" });

			// The object name is given in lower case here and in title case below, and both calls
			// find Order, so the name lookup ignores case. With the third argument true the
			// property becomes nullable ("int?"). The same argument is false for Count below,
			// which is why the two compare as nullable against not-nullable.
			var id = model.AddProperty("order", "OrderId", true, null, null, null, null, PropertyType.Int32);
			var count = model.AddProperty("Order", "Count", false, "0", null, "{0:N0}", null, PropertyType.Int32);
			var state = model.AddStringProperty("Order", "State", null, 20, null);
			// The index takes its columns by property name and holds the very property objects the
			// model created, as the Assert.Same below shows.
			var index = model.AddIndex("Order", "IX_Order_State", true, "State", "Count");

			Assert.Equal("int?", id.TypeName);
			Assert.Equal("int", id.NotNullableTypeName);
			Assert.Equal(PropertyType.Int32, id.PropertyType);
			Assert.Equal(TypeComparisonResult.NullableAndNotNullable, model.CompareTypes(id, count, TypeComparison.CompareDomainProperty));
			Assert.Equal(TypeComparisonResult.NotEqual, model.CompareTypes(id, state, TypeComparison.CompareDomainProperty));
			Assert.Same(state, index.Properties["State"]);
			Assert.Same(model.DomainObjects["Order"], state.DomainObject);
			// An object name the model does not hold yields null instead of a property.
			Assert.Null(model.AddProperty("Customer", "Name", false, null, null, null, null, PropertyType.String));

			// Turning the string property into the named enum makes it a nullable value type, and
			// its PropertyType falls back to Unknown.
			model.SetPropertyAsEnum("Order", "State", "OrderState", "OrderState.New", null);
			Assert.Equal("OrderState?", state.TypeName);
			Assert.True(state.IsValueType);
			Assert.Equal(PropertyType.Unknown, state.PropertyType);
		}

		[Fact]
		public void Template_gets_plural_names_and_csharp_literals()
		{
			var model = new DomainModel();

			Assert.Equal("Categories", model.GetPluralName("Category"));
			Assert.Equal("LogScopeItems", model.GetPluralName("LogScopeItem"));
			Assert.Equal("null", model.GetValueAsString(null));
			// Quotes and the newline come back as C# escape sequences inside a quoted literal.
			Assert.Equal("\"say \\\"hi\\\"\\n\"", model.GetValueAsString("say \"hi\"\n"));
			Assert.Equal("true", model.GetValueAsString(true));
			Assert.Equal("'x'", model.GetValueAsString('x'));
			Assert.Equal("1.5m", model.GetValueAsString(1.5m));
			Assert.Equal("System.AttributeTargets.Class | System.AttributeTargets.Method", model.GetValueAsString(AttributeTargets.Class | AttributeTargets.Method));
			// A DateTime is written as a constructor call taking ticks and kind, so the generated
			// value keeps its exact instant and kind.
			Assert.Equal("new System.DateTime(637135310450000000, System.DateTimeKind.Utc)", model.GetValueAsString(new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc)));
			Assert.Equal("myValue", model.ConvertCaseString("MyValue", CaseType.CamelCase));

			// The object conversions read strings through Serialization.StringExtension.
			Assert.True("12".IsNumeric());
			Assert.True(((object)"yes").ToNullableBoolean());
			Assert.Equal(7, ((object)"7").ToInt32(0));
		}
	}
}
