namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// A named value of a domain object, e.g. an enum member with its id or a resource entry with its text.
	/// </summary>
	public class DomainObjectValue
	{
		#region Properties

		public string Name { get; set; }

		public string Value { get; set; }

		#endregion
	}
}
