/*
 * Wraps one XML Schema simpleType declaration for code generation; ToString returns the name held
 * in its Content.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	public class SchemaSimpleType : SchemaItem
	{
		private www.w3.org.Item2001.XMLSchema.simpleType _Item;

		public new www.w3.org.Item2001.XMLSchema.simpleType Item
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
