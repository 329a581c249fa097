namespace Zendenia.Data
{
	/// <summary>
	/// Provides procedures for data row items.
	/// </summary>
	public static class DataRowItemManager
	{
		#region PUBLIC STATIC METHODS

		/// <summary>
		/// Creates a value store item.
		/// </summary>
		/// <typeparam name="TField">The key type.</typeparam>
		/// <param name="key">The key.</param>
		/// <returns>Returns a value store item.</returns>
		public static DataRowItem<TField> CreateDataRowItem<TField>(string key)
		{
			// A null key yields no item rather than an item with a null key; an empty or
			// whitespace key is still accepted.
			if (key == null)
				return null;
			return new DataRowItem<TField>() { Key = key, FieldValueItems = new FieldValueItemCollection<TField>() };
		}
		/// <summary>
		/// Creates a value store item.
		/// </summary>
		/// <typeparam name="TField">The key type.</typeparam>
		/// <param name="item">The value store item.</param>
		/// <returns>Returns a value store item.</returns>
		public static DataRowItem<TField> CreateDataRowItem<TField>(IDataRowContextProvider item)
		{
			// A null provider is mapped to a null key, so both overloads return null in the same
			// case.
			return CreateDataRowItem<TField>(item != null ? item.DataRowContextStorageKey : null);
		}
		#endregion
	}
}
