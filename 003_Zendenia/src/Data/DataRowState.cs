/*
 * The state of a row; Unchanged is the default zero value.
 */
namespace Zendenia.Data
{
	public enum DataRowState
	{
		Unchanged,
		Modified,
		Added,
		Deleted
	}
}
