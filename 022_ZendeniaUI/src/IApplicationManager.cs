/*
 * Shared application state: lifecycle status, a context string and a setup-completed flag.
 */
namespace Zendenia.UI
{
	/// <summary>
	/// Provides an interface to the Application Manager.
	/// </summary>
	public interface IApplicationManager
	{
		ApplicationStatus Status { get; set; }
		string Context { get; set; }
		bool SetupCompleted { get; set; }
	}
}
