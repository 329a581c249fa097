using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zendenia.Data
{
	/// <summary>
	/// Base of the lists of the web service; on the wire a list is an object with its items, the
	/// total row count and the keys of the items deleted from it, as a service data row collection
	/// item is, so a save sends the deletions along.
	/// </summary>
	/// <typeparam name="TEntity">The type of the items.</typeparam>
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class ServiceCollectionBase<TEntity> : ServiceDataRowCollection<TEntity>
	{
		/// <summary>Gets the items of the list.</summary>
		[JsonProperty]
		public new IList<TEntity> Items { get { return base.Items; } }
		/// <summary>Gets or sets the number of all rows of the query.</summary>
		[JsonProperty]
		public new long? TotalRowCount { get { return base.TotalRowCount; } set { base.TotalRowCount = value; } }
		/// <summary>Gets or sets the keys of the items deleted from the list.</summary>
		[JsonProperty]
		public new List<string> DeletedItemKeys { get { return base.DeletedItemKeys; } set { base.DeletedItemKeys = value; } }
	}
}
