namespace Zendenia.Data
{
	/// <summary>
	/// Represents the sort order of one field, given by name.
	/// </summary>
	public class SortItem : ISortItem
	{
		#region Public Properties

		public string FieldName { get; set; }
		public bool Ascending { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="SortItem"/> class.
		/// </summary>
		public SortItem()
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="SortItem"/> class.
		/// </summary>
		public SortItem(string fieldName, bool ascending)
		{
			this.FieldName = fieldName;
			this.Ascending = ascending;
		}

		#endregion
	}

	/// <summary>
	/// Represents the sort order of one field of a field enumeration; the field name is the
	/// field's text.
	/// </summary>
	public class SortItem<TField> : SortItem
	{
		#region Public Properties

		public TField Field { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="SortItem{TField}"/> class.
		/// </summary>
		public SortItem()
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="SortItem{TField}"/> class.
		/// </summary>
		public SortItem(TField field, bool ascending) : base(field.ToString(), ascending)
		{
			this.Field = field;
		}

		#endregion
	}
}
