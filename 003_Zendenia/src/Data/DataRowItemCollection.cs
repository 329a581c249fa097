using System.Collections.ObjectModel;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of data row items.
	/// </summary>
	public class DataRowItemCollection<TField> : Collection<DataRowItem<TField>>
	{
	}
}
