/*
 * Wraps one XML Schema import for code generation; ToString returns its schemaLocation, or an
 * empty string when none is set.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	public class SchemaImport : SchemaItem
	{
		private www.w3.org.Item2001.XMLSchema.import _Item;

		public new www.w3.org.Item2001.XMLSchema.import Item
		{
			get { return _Item; }
			set { _Item = value; }
		}

		public override string ToString()
		{
			return this.Item.schemaLocation == null ? string.Empty : this.Item.schemaLocation.ToString();
		}
	}
}
