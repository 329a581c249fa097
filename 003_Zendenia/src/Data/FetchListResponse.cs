using System.Collections.Generic;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents the rows returned by a list fetch, with the total row count of the query when
	/// it was asked for.
	/// </summary>
	public class FetchListResponse<T>
	{
		#region Public Properties

		public IEnumerable<T> Items { get; set; }
		/// <summary>
		/// Null when the total was not counted.
		/// </summary>
		public long? TotalRowCount { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="FetchListResponse{T}"/> class without a total.
		/// </summary>
		public FetchListResponse(IEnumerable<T> items) : this(items, null)
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="FetchListResponse{T}"/> class.
		/// </summary>
		public FetchListResponse(IEnumerable<T> items, long? totalRowCount)
		{
			this.Items = items;
			this.TotalRowCount = totalRowCount;
		}

		#endregion
	}
}
