/*
 * Ordered application lifecycle states; aliased members share values, so BeforeWindowSetup equals
 * NotInitialized (0) and Running equals Started.
 */
namespace Zendenia.UI
{
	/// <summary>
	/// Defines application statuses.
	/// </summary>
	public enum ApplicationStatus
	{
		NotInitialized = 0,
		BeforeWindowSetup = NotInitialized,
		Initializing,
		BeforeInitialize,
		AfterInitialize,
		Starting,
		CreateView,
		ViewCreated,
		Started,
		Running = Started,
		Closing,
	}
}
