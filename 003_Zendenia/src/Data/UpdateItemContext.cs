namespace Zendenia.Data
{
	/// <summary>
	/// Defines a context to update one or multiple items in a data store.
	/// </summary>
	public class UpdateItemContext<TField> : CriteriaBase
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the item properties.
		/// </summary>
		public DataRowItem<TField> DataRowItem { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="UpdateItemContext{TField}"/> class.
		/// </summary>
		public UpdateItemContext()
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="UpdateItemContext{TField}"/> class.
		/// </summary>
		public UpdateItemContext(string key)
		{
			// Without a key DataRowItem stays null, so callers of the parameterless constructor
			// must assign it before use.
			this.DataRowItem = new DataRowItem<TField>(key);
		}

		#endregion
	}
}
