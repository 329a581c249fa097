/*
 * Sort direction, with None as the default zero value.
 */
namespace Zendenia.Data
{
	public enum SortType
	{
		None,

		Ascending,

		Descending
	}
}
