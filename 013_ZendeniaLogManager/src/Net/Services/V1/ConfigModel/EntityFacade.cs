/*
 * Gives access to the per-entity managers for server connections, user configurations and log
 * contexts. Each manager is created once per facade on first read, using double-checked locking,
 * and is handed this facade so it can call back into it. The base class receives the process-wide
 * ResourceManager singleton, which supplies the entity and collection factories the managers rely
 * on.
 */
using Zendenia.Collections;
using Zendenia.Data;
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.LogManager.Net.Services.V1.ConfigModel;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.ConfigModel;
using Zendenia.LogManager.Data.ConfigModel.EntityManagers;

namespace Zendenia.LogManager.Net.Services.V1.ConfigModel
{
	public sealed class EntityFacade : EntityFacadeBase
	{
		#region Public Properties

		/// <summary>
		/// This lock is static and shared across all facade instances, while the manager fields
		/// belong to each instance. Two facades therefore get separate managers but serialize their
		/// creation.
		/// </summary>
		private static readonly object _mutex = new object();

		private ServerConnectionManager<ServerConnection, ServerConnectionCollection> _ServerConnectionManager;
		/// <summary>
		/// Gets a manager class for ServerConnection.
		/// </summary>
		public ServerConnectionManager<ServerConnection, ServerConnectionCollection> ServerConnectionManager
		{
			get
			{
				if (_ServerConnectionManager == null)
				{
					lock (_mutex)
					{
						// The check is repeated inside the lock so concurrent first callers all
						// receive the same manager instance.
						if (_ServerConnectionManager == null)
							_ServerConnectionManager = new ServerConnectionManager<ServerConnection, ServerConnectionCollection>(this);
					}
				}
				return _ServerConnectionManager;
			}
		}

		private UserConfigurationManager<UserConfiguration, UserConfigurationCollection> _UserConfigurationManager;
		/// <summary>
		/// Gets a manager class for UserConfiguration.
		/// </summary>
		public UserConfigurationManager<UserConfiguration, UserConfigurationCollection> UserConfigurationManager
		{
			get
			{
				if (_UserConfigurationManager == null)
				{
					lock (_mutex)
					{
						if (_UserConfigurationManager == null)
							_UserConfigurationManager = new UserConfigurationManager<UserConfiguration, UserConfigurationCollection>(this);
					}
				}
				return _UserConfigurationManager;
			}
		}

		private LogContextManager<LogContext, LogContextCollection> _LogContextManager;
		/// <summary>
		/// Gets a manager class for LogContext.
		/// </summary>
		public LogContextManager<LogContext, LogContextCollection> LogContextManager
		{
			get
			{
				if (_LogContextManager == null)
				{
					lock (_mutex)
					{
						if (_LogContextManager == null)
							_LogContextManager = new LogContextManager<LogContext, LogContextCollection>(this);
					}
				}
				return _LogContextManager;
			}
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Every facade shares ResourceManager.Current, so all of them create entities and
		/// collections through one factory object.
		/// </summary>
		public EntityFacade() : base(Zendenia.LogManager.Net.Services.V1.ConfigModel.ResourceManager.Current)
		{
		}
		#endregion
	}
}
