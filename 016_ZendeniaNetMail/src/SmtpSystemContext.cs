/*
 * Holds shared SMTP defaults, a host and a from address, which SmtpClient reads when a message
 * supplies neither.
 */
namespace Zendenia.Net.Mail
{
	public class SmtpSystemContext
	{
		#region Properties

		private string _Host;
		public string Host { get { return _Host; } set { _Host = value; } }

		private string _FromAddress;
		public string FromAddress { get { return _FromAddress; } set { _FromAddress = value; } }

		#endregion
		#region Current

		private static readonly object _Mutex = new object();
		private static volatile SmtpSystemContext _Current = null;
		public static SmtpSystemContext Current
		{
			get
			{
				// The volatile field lets reads skip the lock once a context exists, and the inner
				// check stops two threads from each creating one.
				if (_Current == null)
				{
					lock (_Mutex)
					{
						if (_Current == null)
							_Current = new SmtpSystemContext();
					}
				}
				return _Current;
			}
			// Null may be assigned; the next read then creates a fresh, empty context.
			set 
			{
				lock(_Mutex)
				{
					_Current = value;
				}
			}
		}

		#endregion
	}
}
