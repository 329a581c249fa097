/*
 * Supplies a per-instance dictionary of session values, created empty on the first read of
 * SessionContext; ToString names the implementation.
 */
using System;
using System.Collections.Generic;

namespace Zendenia.Security
{
	public class PrincipalContextProvider : IPrincipalContextProvider
	{
		#region Properties

		/// <summary>
		/// Lazy's default mode is thread-safe for creation, so concurrent first reads get the same
		/// dictionary.
		/// </summary>
		private Lazy<Dictionary<string, object>> _SessionContext = new Lazy<Dictionary<string, object>>();
		public IDictionary<string, object> SessionContext
		{
			get { return this._SessionContext.Value; }
		}

		#endregion

		#region Methods

		public override string ToString()
		{
			return "PrincipalContextProvider - Static Dictionary";
		}

		#endregion
	}
}
