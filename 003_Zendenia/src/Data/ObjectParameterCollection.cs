namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of parameters whose values are objects, found by key.
	/// </summary>
	public class ObjectParameterCollection : KeyValueCollection<string, object>
	{
		#region Public Methods

		/// <summary>
		/// Replaces the value of the first item with the key, or adds a new item when there is none.
		/// </summary>
		public void AddOrUpdate(string key, object value)
		{
			var item = this.FindByKey(key);
			if (item == null)
				this.Add(key, value);
			else
				item.Value = value;
		}
		/// <summary>
		/// Finds the first parameter with the key, or null when there is none.
		/// </summary>
		public KeyValue<string, object> FindObjectParameter(string key)
		{
			return this.FindByKey(key);
		}
		/// <summary>
		/// Adds or updates every parameter of the specified collection, so its values win over the
		/// values already here. A null collection is ignored.
		/// </summary>
		public void Merge(ObjectParameterCollection items)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				this.AddOrUpdate(item.Key, item.Value);
			}
		}

		#endregion
	}
}
