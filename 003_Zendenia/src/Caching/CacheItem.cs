namespace Zendenia.Caching
{
	/// <summary>
	/// Plain holder for a cached value and the key and optional region it is stored under; it
	/// carries no expiry and performs no checks.
	/// </summary>
	public class CacheItem
	{
		#region Public

		/// <summary>
		/// Gets or sets the name by which the cache item may be retrieved.
		/// </summary>
		public string Key {get; set;}

		/// <summary>
		/// Gets or sets an optional string that specifies which region, if any, to put the cache item into.
		/// </summary>
		public string RegionName {get; set;}

		/// <summary>
		/// Gets or sets the value of the cache item.
		/// </summary>
		public object Value {get; set;}

		#endregion
	}
}
