/*
 * Wraps one XML Schema complexType declaration for code generation; ToString returns the name held
 * in its Content.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	public class SchemaComplexType : SchemaItem
	{
		private www.w3.org.Item2001.XMLSchema.complexType _Item;

		public new www.w3.org.Item2001.XMLSchema.complexType Item
		{
			get { return _Item; }
			set { _Item = value; }
		}

		public override string ToString()
		{
			return this.Item.Content.name;
		}
	}
}
