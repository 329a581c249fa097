namespace Zendenia.Data
{
	/// <summary>
	/// Represents a key/value pair of a <see cref="KeyValueCollection{TKey, TValue}"/>.
	/// </summary>
	public class KeyValue<TKey, TValue>
	{
		#region Public Properties

		public TKey Key { get; set; }
		public TValue Value { get; set; }

		#endregion
	}
}
