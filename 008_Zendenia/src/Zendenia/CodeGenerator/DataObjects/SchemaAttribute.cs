/*
 * Wraps one XML Schema attribute declaration for code generation; ToString returns the name held
 * in its Content.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	public class SchemaAttribute : SchemaItem
	{
		private www.w3.org.Item2001.XMLSchema.attribute _Item;

		public new www.w3.org.Item2001.XMLSchema.attribute Item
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
