/*
 * A settable 64-bit total row count.
 */
namespace Zendenia.Data
{
	public interface ITotalRowCount
	{
		#region Public Properties

		long TotalRowCount { get; set; }

		#endregion
	}
}
