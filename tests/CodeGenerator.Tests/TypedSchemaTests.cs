/*
 * Loads an XSD file into the typed schema classes and checks the values read from it. It then
 * changes names, facets and defaults through those objects and saves the schema to a string.
 * Reading that string back shows that the edits and the untouched parts both survive.
 */
using System.IO;
using System.Xml;
using Xunit;
using www.w3.org.Item2001.XMLSchema;

namespace CodeGenerator.Tests
{
	/// <summary>
	/// The typed XML Schema classes (www.w3.org) over the Xml.Schema.Linq stand-in.
	/// </summary>
	public class TypedSchemaTests
	{
		private const string XsdNamespace = "http://www.w3.org/2001/XMLSchema";

		[Fact]
		public void Xsd_is_read_into_the_typed_classes_changed_and_saved_back()
		{
			// The path is relative to the working directory, so Data/main.xsd has to be copied
			// next to the test assembly.
			var item = schema.Load(Path.Combine("Data", "main.xsd"));

			Assert.Equal("urn:orders", item.targetNamespace.ToString());
			Assert.Equal("inc.xsd", item.include[0].schemaLocation.ToString());
			Assert.Equal("qualified", item.elementFormDefault);
			Assert.Equal("unqualified", item.attributeFormDefault);
			Assert.Equal("Order", item.element[0].Content.name);
			var restriction = item.simpleType[0].Content.restriction;
			Assert.Equal(new XmlQualifiedName("string", XsdNamespace), restriction.@base);
			Assert.Equal(new[] { "S", "L" }, new[] { restriction.enumeration[0].Content.value, restriction.enumeration[1].Content.value });
			Assert.Equal("small", restriction.enumeration[0].Content.id);
			// Reading the same child twice gives the same object, so edits made through
			// restriction change the loaded tree itself.
			Assert.Same(restriction, item.simpleType[0].Content.restriction);
			Assert.Empty(item.simpleType[1].Content.restriction.enumeration);

			item.simpleType[0].Content.name = "Sizes";
			restriction.enumeration.Add(new enumeration(new noFixedFacet() { value = "M" }));
			// After adding M and removing S at index 0, the list holds L then M, the order
			// asserted after the reload.
			restriction.enumeration.RemoveAt(0);
			item.blockDefault = "#all";
			item.finalDefault = "list union";
			// A value outside the ones the attribute allows is rejected when it is set, not when
			// the schema is saved.
			Assert.ThrowsAny<System.Exception>(() => item.blockDefault = "everything");
			var writer = new StringWriter();
			item.Save(writer);

			var saved = XRoot.Parse(writer.ToString()).schema;
			Assert.Equal("Sizes", saved.simpleType[0].Content.name);
			Assert.Equal(new[] { "L", "M" }, new[] { saved.simpleType[0].Content.restriction.enumeration[0].Content.value, saved.simpleType[0].Content.restriction.enumeration[1].Content.value });
			Assert.Equal("#all", saved.blockDefault);
			// finalDefault is a list-typed attribute, so it reads back as a sequence of tokens
			// rather than a single string.
			Assert.Equal(new object[] { "list", "union" }, (System.Collections.IEnumerable)saved.finalDefault);
			// The second simple type was never edited, and its maxLength facet still comes through
			// the save.
			Assert.Equal("8", saved.simpleType[1].Content.restriction.maxLength[0].Content.value);
		}
	}
}
