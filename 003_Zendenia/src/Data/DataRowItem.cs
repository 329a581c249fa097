namespace Zendenia.Data
{
	/// <summary>
	/// Stores data row state information for one object.
	/// </summary>
	/// <typeparam name="TField">The lookup key type.</typeparam>
	public class DataRowItem<TField>
	{
		#region PUBLIC PROPERTIES

		/// <summary>
		/// Gets or sets the key.
		/// </summary>
		public string Key { get; set; }

		/// <summary>
		/// Gets or sets value store items.
		/// </summary>
		public FieldValueItemCollection<TField> FieldValueItems { get; set; }
		#endregion
		#region CONSTRUCTORS

		/// <summary>
		/// Initializes a new instance of the DataRowItem class.
		/// </summary>
		public DataRowItem()
		{
		}
		/// <summary>
		/// Initializes a new instance of the DataRowItem class.
		/// </summary>
		public DataRowItem(string key)
		{
			// Creating the collection here means an item built with a key never has null
			// FieldValueItems; the parameterless constructor leaves it null.
			this.Key = key;
			this.FieldValueItems = new FieldValueItemCollection<TField>();
		}
		#endregion
	}
}
