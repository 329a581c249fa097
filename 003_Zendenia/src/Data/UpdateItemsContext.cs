namespace Zendenia.Data
{
	/// <summary>
	/// Defines a context to update one or multiple items in a data store.
	/// </summary>
	public class UpdateItemsContext<TField> : CriteriaBase
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the item properties.
		/// </summary>
		public DataRowItemCollection<TField> DataRowItems { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="UpdateItemsContext{TField}"/> class.
		/// </summary>
		public UpdateItemsContext()
		{
		}

		#endregion
	}
}
