namespace Zendenia.Data
{
	/// <summary>
	/// Criteria for fetching one row, with the related entities to load along. The filter
	/// selects the row; when it matches several, the sort order decides which comes first.
	/// </summary>
	public class FetchCriteria<TField, TRelation> : FetchListCriteria<TField, TRelation>
	{
	}
}
