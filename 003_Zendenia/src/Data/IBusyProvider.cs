/*
 * Exposes IsBusy and sets it together with a message and a scope.
 */
namespace Zendenia.Data
{
	public interface IBusyProvider
	{
		#region Public Properties

		bool IsBusy { get; }

		#endregion

		#region Public Methods

		void SetIsBusy(bool isBusy, string message, string scope);

		#endregion
	}
}
