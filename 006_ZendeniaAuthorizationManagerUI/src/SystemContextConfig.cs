/*
 * Holds one process-wide instance exposing an entity cache and an entity facade, created lazily on
 * the first read of Current.
 */
namespace Zendenia.AuthorizationManager.UI
{
	public class SystemContextConfig
	{
#region SystemContextConfig

		public Zendenia.AuthorizationManager.UI.Entities.ConfigModel.EntityCache EntityCache { get; set; }
		public Zendenia.AuthorizationManager.UI.Entities.ConfigModel.EntityFacade EntityFacade { get; set; }

		#region Singleton

		private static volatile SystemContextConfig _Current;
		private static readonly object _Mutex = new object();

		public static SystemContextConfig Current
		{
			get
			{
				// Double-checked locking: the outer test skips the lock once the instance is
				// built, and the inner test stops two racing threads from both constructing it.
				if (_Current == null)
				{
					lock (_Mutex)
					{
						if (_Current == null)
						{
							_Current = new SystemContextConfig 
							{ 
								EntityCache = new Zendenia.AuthorizationManager.UI.Entities.ConfigModel.EntityCache(),
								EntityFacade = new Zendenia.AuthorizationManager.UI.Entities.ConfigModel.EntityFacade(),
							};
						}
					}
				}
				return _Current;
			}
			// Assigning null makes the next read build a fresh default instance.
			set
			{
				lock (_Mutex)
				{
					_Current = value;
				}
			}
		}

		#endregion

#endregion
	}
}
