/*
 * Lifecycle events a view or view model can receive, from creation through unloading, plus
 * application shutdown.
 */
namespace Zendenia.UI.Views
{
	/// <summary>
	/// Defines the type of view initialization event.
	/// </summary>
	public enum ViewEventType
	{
		/// <summary>
		/// ApplicationClosing is the zero value, so a default-initialized ViewEventType reads as
		/// ApplicationClosing.
		/// </summary>
		ApplicationClosing = 0,
		/// <summary>
		/// Occurs when the view is created.
		/// </summary>
		ViewCreated,
		/// <summary>
		/// Occures when the view model is initialized for the first time.
		/// </summary>
		ViewModelStarted,
		/// <summary>
		/// Occures when the view is about to be unloaded.
		/// </summary>
		ViewUnloading,
		/// <summary>
		/// Occures when the view is has been unloaded.
		/// </summary>
		ViewUnloaded,
	}
}
