using System.Collections.ObjectModel;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents the filter items of one <see cref="Filter{TField}"/>.
	/// </summary>
	public class FilterItemCollection<TField> : Collection<FilterItem>
	{
		/// <summary>
		/// Creates a copy of the collection with a copy of each item.
		/// </summary>
		public FilterItemCollection<TField> Copy()
		{
			var result = new FilterItemCollection<TField>();

			foreach (var item in this)
			{
				result.Add(item.Copy());
			}
			return result;
		}
	}
}
