/*
 * Pairs a domain object property with a full-name string.
 */
namespace Zendenia.CodeGenerator
{
	public class DomainObjectPropertyMapping
	{
		#region Properties

		public DomainObjectProperty Property { get; set; }

		public string PropertyFullName { get; set; }

		#endregion
	}
}
