/*
 * Plain data record pairing a type name with a replacement name and two value format strings.
 */
namespace Zendenia.CodeGenerator
{
	public class TypeMapping
	{
		#region Properties

		public string TypeName { get; set; }
		public string NewTypeName { get; set; }
		public string ValueFormat { get; set; }
		public string ValueFormatInDataStore { get; set; }

		#endregion
	}
}
