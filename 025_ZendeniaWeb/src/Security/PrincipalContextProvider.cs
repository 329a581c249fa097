/*
 * Keeps a per-session dictionary under the key "Zendenia.Context" in ASP.NET session state and
 * creates it on first access. Outside a request, or when session state is off, SessionContext
 * returns null.
 */
using System.Collections.Generic;
using System.Web;
using Zendenia.Security;

namespace Zendenia.Web.Security
{
	/// <summary>Provides session context.</summary>
	public class PrincipalContextProvider : IPrincipalContextProvider
	{
		#region IPrincipalContextProvider

		public IDictionary<string, object> SessionContext
		{
			get
			{
				if (HttpContext.Current == null || HttpContext.Current.Session == null)
					return null;
				var value = HttpContext.Current.Session[_SessionContextName] as Dictionary<string, object>;
				if (value == null)
				{
					// The second read under the lock stops two concurrent requests from each
					// storing a new dictionary and losing entries. The lock belongs to this
					// provider instance.
					lock (this._mutex)
					{
						value = HttpContext.Current.Session[_SessionContextName] as Dictionary<string, object>;
						if (value == null)
						{
							value = new Dictionary<string, object>();
							HttpContext.Current.Session[_SessionContextName] = value;
						}
					}
				}
				return value;
			}
		}

		#endregion
		#region Methods

		public override string ToString()
		{
			return "PrincipalContextProvider - System.Web.HttpContext.Current.Session";
		}

		#endregion
		#region Private

		readonly object _mutex = new object();
		const string _SessionContextName = "Zendenia.Context";

		#endregion
	}
}
