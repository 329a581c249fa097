/*
 * Keeps one process-wide context holding the ExcelManager, created lazily on first read and
 * replaceable by assignment.
 */
namespace Zendenia.Office
{
	public class SystemContext
	{
		#region System

		private static readonly object _Mutex = new object();
		private static volatile SystemContext _Current;

		#endregion

		#region Properties

		public ExcelManager ExcelManager
		{
			get;
			set;
		}

		public static SystemContext Current
		{
			get
			{
				// The volatile check skips the lock once set; the second check stops two threads
				// both creating one.
				if (_Current == null)
				{
					lock (_Mutex)
					{
						if (_Current == null)
							_Current = new SystemContext();
					}
				}
				return _Current;
			}
			set
			{
				// Assigning null makes the next read create a fresh, empty context.
				lock (_Mutex)
				{
					_Current = value;
				}
			}
		}

		#endregion

		#region Construction and destruction

		public SystemContext()
		{
		}

		#endregion
	}
}
