/*
 * Process-wide holder for the required authentication method that AuthenticationMethodValidator
 * falls back to.
 */
using Zendenia.Business;
using Zendenia.Caching;
using Zendenia.Logging;
using Zendenia.Net;
using Zendenia.Reflection;
using Zendenia.Security;

namespace Zendenia.Web
{
	public class SystemContext
	{
		#region Static properties

		static volatile SystemContext _Current;

		public static SystemContext Current
		{
			get
			{
				// The field is volatile and checked twice around the lock, so concurrent first
				// reads create only one instance. A replacement set later is seen by subsequent
				// reads.
				if (SystemContext._Current == null)
				{
					lock (_Mutex)
					{
						if (SystemContext._Current == null)
							SystemContext._Current = new SystemContext();
					}
				}
				return SystemContext._Current;
			}
			set
			{
				lock (_Mutex)
				{
					SystemContext._Current = value;
				}
			}
		}

		#endregion
		#region Properties

		public string RequiredAuthenticationMethod { get; set; }

		#endregion
		#region Private

		static readonly object _Mutex = new object();

		#endregion
	}
}
