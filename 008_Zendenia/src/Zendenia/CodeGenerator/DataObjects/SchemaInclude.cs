/*
 * Wraps one XML Schema include for code generation; ToString returns the text of its
 * schemaLocation.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	public class SchemaInclude : SchemaItem
	{
		private www.w3.org.Item2001.XMLSchema.include _Item;

		public new www.w3.org.Item2001.XMLSchema.include Item
		{
			get { return _Item; }
			set { _Item = value; }
		}

		public override string ToString()
		{
			return this.Item.schemaLocation.ToString();
		}
	}
}
