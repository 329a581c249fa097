/*
 * Reads the principal from the current HTTP context when there is one, otherwise from the thread.
 * The setter writes it to both.
 */
using System.Security.Principal;
using System.Threading;
using System.Web;
using Zendenia.Security;

namespace Zendenia.Web.Security
{
	/// <summary>Provides operations with the IPrincipal.</summary>
	public class PrincipalProvider : IPrincipalProvider
	{
		#region IPrincipalManager

		public IPrincipal CurrentPrincipal
		{
			get
			{
				// Inside a request the thread principal is not consulted, so a value set only on
				// the thread is not seen here.
				if (HttpContext.Current != null)
					return HttpContext.Current.User;
				return Thread.CurrentPrincipal;
			}
			set
			{
				Thread.CurrentPrincipal = value;
				if (HttpContext.Current != null)
					HttpContext.Current.User = value;
			}
		}

		public void SetThreadPrincipal(IPrincipal principal)
		{
		}

		#endregion
		#region Methods

		public override string ToString()
		{
			return "PrincipalProvider - System.Web.HttpContext.Current.User or Thread.CurrentPrincipal";
		}

		#endregion
	}
}
