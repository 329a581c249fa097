/*
 * Property bag describing a type: its names, namespace, and whether it is nullable or a value
 * type.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	public class DataType
	{
		#region Declarations

		//Public
		public bool IsNullable { get; set; }
		public bool IsValueType { get; set; }
		public string Name { get; set; }
		public string Namespace { get; set; }
		public string TypeName { get; set; }
		#endregion
	}
}
