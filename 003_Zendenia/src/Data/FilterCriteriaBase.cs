namespace Zendenia.Data
{
	/// <summary>
	/// Base of the criteria that select rows through a filter.
	/// </summary>
	public abstract class FilterCriteriaBase<TField> : CriteriaBase
	{
		#region Private Fields

		private Filter<TField> _Filter;

		#endregion

		#region Public Properties

		/// <summary>
		/// Created on first read; a null filter selects every row.
		/// </summary>
		public Filter<TField> Filter
		{
			get
			{
				if (this._Filter == null)
					this._Filter = new Filter<TField>();
				return this._Filter;
			}
			set
			{
				this._Filter = value;
			}
		}

		#endregion
	}
}
