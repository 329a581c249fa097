using System.Collections.ObjectModel;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of field values of one data row item.
	/// </summary>
	public class FieldValueItemCollection<TField> : Collection<FieldValueItem>
	{
	}
}
