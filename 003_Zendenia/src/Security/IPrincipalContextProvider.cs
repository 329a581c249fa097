using System.Collections.Generic;

namespace Zendenia.Security
{
	/// <summary>
	/// Holds the session values of the current principal; the dictionary may be null.
	/// </summary>
	public interface IPrincipalContextProvider
	{
		#region Public Properties

		IDictionary<string, object> SessionContext { get; }

		#endregion
	}
}
