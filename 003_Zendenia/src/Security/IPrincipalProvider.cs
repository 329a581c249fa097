using System.Security.Principal;

namespace Zendenia.Security
{
	/// <summary>
	/// Where the current principal is kept (the thread, the web request …).
	/// </summary>
	public interface IPrincipalProvider
	{
		#region Public Properties

		IPrincipal CurrentPrincipal { get; set; }

		#endregion

		#region Public Methods

		void SetThreadPrincipal(IPrincipal principal);

		#endregion
	}
}
