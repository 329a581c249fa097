/*
 * Gathers the top-level declarations of parsed XML Schema documents into six keyed collections,
 * one for each kind of declaration. The constructor creates every collection, so Import can add to
 * them straight away. Import walks a schema's elements, attributes, complex types, simple types,
 * includes and imports in that order. It passes each one to its collection together with the
 * source schema and file name, and the collection skips declaration objects it already holds.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	public class Schema
	{
		/// <summary>
		/// The constructor creates each collection once, and only the private setters can replace
		/// it, so callers always read and fill these same instances.
		/// </summary>
		private SchemaElementCollection _Elements;
		private SchemaAttributeCollection _Attributes;
		private SchemaComplexTypeCollection _ComplexTypes;
		private SchemaSimpleTypeCollection _SimpleTypes;
		private SchemaIncludeCollection _Includes;
		private SchemaImportCollection _Imports;

		public SchemaElementCollection Elements
		{
			get { return _Elements; }
			private set { _Elements = value; }
		}
		public SchemaAttributeCollection Attributes
		{
			get { return _Attributes; }
			private set { _Attributes = value; }
		}
		public SchemaComplexTypeCollection ComplexTypes
		{
			get { return _ComplexTypes; }
			private set { _ComplexTypes = value; }
		}
		public SchemaSimpleTypeCollection SimpleTypes
		{
			get { return _SimpleTypes; }
			private set { _SimpleTypes = value; }
		}
		public SchemaIncludeCollection Includes
		{
			get { return _Includes; }
			private set { _Includes = value; }
		}
		public SchemaImportCollection Imports
		{
			get { return _Imports; }
			private set { _Imports = value; }
		}

		/// <summary>
		/// A null schema is ignored. Each member array of item is enumerated directly, so every
		/// array must be present, even if it is empty, or the loop throws.
		/// </summary>
		public void Import(www.w3.org.Item2001.XMLSchema.schema item, string fileName)
		{
			if (item == null)
				return;

			foreach (www.w3.org.Item2001.XMLSchema.element schemaItem in item.element)
				this.Elements.Add(item, schemaItem, fileName);
			foreach (www.w3.org.Item2001.XMLSchema.attribute schemaItem in item.attribute)
				this.Attributes.Add(item, schemaItem, fileName);
			foreach (www.w3.org.Item2001.XMLSchema.complexType schemaItem in item.complexType)
				this.ComplexTypes.Add(item, schemaItem, fileName);
			foreach (www.w3.org.Item2001.XMLSchema.simpleType schemaItem in item.simpleType)
				this.SimpleTypes.Add(item, schemaItem, fileName);
			foreach (www.w3.org.Item2001.XMLSchema.include schemaItem in item.include)
				this.Includes.Add(item, schemaItem, fileName);
			foreach (www.w3.org.Item2001.XMLSchema.import schemaItem in item.import)
				this.Imports.Add(item, schemaItem, fileName);
		}

		public Schema()
		{
			this.Elements = new SchemaElementCollection();
			this.Attributes = new SchemaAttributeCollection();
			this.ComplexTypes = new SchemaComplexTypeCollection();
			this.SimpleTypes = new SchemaSimpleTypeCollection();
			this.Includes = new SchemaIncludeCollection();
			this.Imports = new SchemaImportCollection();
		}
	}
}
