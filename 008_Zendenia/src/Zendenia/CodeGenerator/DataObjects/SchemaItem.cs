/*
 * Pairs an XML Schema object with a file name; ToString returns the file name, so displays of the
 * item show it.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	public class SchemaItem
	{
		private www.w3.org.Item2001.XMLSchema.schema _Parent;
		private string _FileName;
		public www.w3.org.Item2001.XMLSchema.schema Parent
		{
			get => _Parent;
			set => _Parent = value;
		}
			
		public string FileName
		{
			get => _FileName;
			set => _FileName = value;
		}
			
		public override string ToString()
		{
			return FileName;
		}
			
		public SchemaItem()
		{
		}
	}
}
