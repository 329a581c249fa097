using System.Collections.ObjectModel;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents the sort order of a query, the first item sorting first.
	/// </summary>
	public class SortItemCollection<TField> : Collection<SortItem<TField>>
	{
		#region Public Methods

		public SortItem<TField> Add(TField field, bool ascending)
		{
			var item = new SortItem<TField>(field, ascending);
			this.Add(item);
			return item;
		}
		/// <summary>
		/// Descending sorts descending; Ascending and None sort ascending.
		/// </summary>
		public SortItem<TField> Add(TField field, SortType sortType)
		{
			return this.Add(field, sortType != SortType.Descending);
		}

		#endregion
	}
}
