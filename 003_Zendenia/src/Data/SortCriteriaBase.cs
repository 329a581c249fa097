using System.Collections;

namespace Zendenia.Data
{
	/// <summary>
	/// Base of the criteria that select, order and page rows.
	/// </summary>
	public abstract class SortCriteriaBase<TField> : FilterCriteriaBase<TField>, ISortItemsProvider
	{
		#region Private Fields

		private SortItemCollection<TField> _SortItems;

		#endregion

		#region Public Properties

		/// <summary>
		/// Created on first read.
		/// </summary>
		public SortItemCollection<TField> SortItems
		{
			get
			{
				if (this._SortItems == null)
					this._SortItems = new SortItemCollection<TField>();
				return this._SortItems;
			}
			set
			{
				this._SortItems = value;
			}
		}
		/// <summary>
		/// Zero-based index of the first row of the page; null starts at the first row.
		/// </summary>
		public int? RowStartIndex { get; set; }
		/// <summary>
		/// The number of rows of the page; null takes every row.
		/// </summary>
		public int? RowCount { get; set; }

		#endregion

		#region ISortItemsProvider Members

		IList ISortItemsProvider.SortItems
		{
			get { return this.SortItems; }
		}

		#endregion
	}
}
