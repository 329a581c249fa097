using System.Collections.ObjectModel;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of filters that can optionally be grouped using filter groups.
	/// </summary>
	public class FilterCollection<TField> : Collection<Filter<TField>>
	{
		/// <summary>
		/// Creates a copy of the current filter collection.
		/// </summary>
		/// <returns>A copy of the current filter collection.</returns>
		public FilterCollection<TField> Copy()
		{
			// The copy is only as deep as Filter.Copy; the new collection never shares its list
			// with this one.
			var result = new FilterCollection<TField>();

			foreach (var context in this)
			{
				result.Add(context.Copy());
			}
			return result;
		}
	}
}
