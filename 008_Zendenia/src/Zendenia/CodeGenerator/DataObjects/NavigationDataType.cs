/*
 * Property bag naming a navigation target type, its namespace, and whether it is abstract.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	public class NavigationDataType
	{
		#region Declarations

		//Public
		public bool IsAbstract { get; set; }
		public string Name { get; set; }
		public string Namespace { get; set; }
		#endregion
	}
}
