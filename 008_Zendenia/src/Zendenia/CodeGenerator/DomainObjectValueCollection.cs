using System.Collections.ObjectModel;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Ordered list of the values of a domain object.
	/// </summary>
	public class DomainObjectValueCollection : Collection<DomainObjectValue>
	{
		#region Methods

		public DomainObjectValue Add(string name, string value)
		{
			var item = new DomainObjectValue() { Name = name, Value = value };
			this.Add(item);
			return item;
		}

		#endregion
	}
}
