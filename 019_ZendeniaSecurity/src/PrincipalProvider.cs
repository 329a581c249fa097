namespace Zendenia.Security
{
	/// <summary>
	/// A provider using Thread.CurrentPrincipal for getting.
	/// </summary>
	public class PrincipalProvider : IPrincipalProvider
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the current thread's principal.
		/// </summary>
		public System.Security.Principal.IPrincipal CurrentPrincipal
		{
			get
			{
				return System.Threading.Thread.CurrentPrincipal;
			}
			set
			{
				// Affects only the calling thread; other threads keep their own principal.
				System.Threading.Thread.CurrentPrincipal = value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Sets an IPrincipal object for the current thread.
		/// </summary>
		/// <param name="principal">The IPrincipal object to be set for the thread.</param>
		public void SetThreadPrincipal(System.Security.Principal.IPrincipal principal)
		{
			// Sets the default principal that the AppDomain hands to threads created from now on,
			// which differs from CurrentPrincipal. The framework throws if a default principal has
			// already been set for the domain, so this can succeed only once per AppDomain.
			try
			{
				System.AppDomain.CurrentDomain.SetThreadPrincipal(principal);
			}
			catch (System.Security.Policy.PolicyException) when (System.Type.GetType("Mono.Runtime") != null)
			{
				// Mono fixes the domain's default principal at the first read of Thread.CurrentPrincipal,
				// so it refuses even the first call; the thread keeps the principal it was given.
			}
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return "PrincipalProvider - Thread.CurrentPrincipal";
		}

		#endregion
	}
}
