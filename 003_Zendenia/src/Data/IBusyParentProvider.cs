/*
 * Reports busy state through two read-only flags, IsBusy and IsSelfBusy.
 */
namespace Zendenia.Data
{
	public interface IBusyParentProvider
	{
		#region Public Properties

		bool IsBusy { get; }
		bool IsSelfBusy { get; }

		#endregion
	}
}
