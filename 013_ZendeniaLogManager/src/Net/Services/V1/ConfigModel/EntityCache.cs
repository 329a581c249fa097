/*
 * Holds three in-memory entity collections that callers load. On first lookup, each collection
 * gets a dictionary index keyed by entity id. Replacing or clearing a collection through its
 * private setter drops that collection's index, so the next lookup rebuilds it from the new data.
 * A load without refresh only fills an empty slot. The Find methods return null both when nothing
 * is loaded and when the id is absent. None of the members take a lock.
 */
using System.Collections.Generic;
using System.Linq;
using Zendenia.Collections;

namespace Zendenia.LogManager.Net.Services.V1.ConfigModel
{
	public class EntityCache
	{
		#region Public Properties

		/// <summary>
		/// Backing collection for server connections. Assign it only through the property setter so
		/// the matching index is reset.
		/// </summary>
		private ServerConnectionCollection _ServerConnectionCache;
		/// <summary>
		/// Gets a collection of ServerConnection.
		/// </summary>
		/// <value>The ServerConnection cache.</value>
		public ServerConnectionCollection ServerConnectionCache
		{
			get { return _ServerConnectionCache; }
			private set
			{
				_ServerConnectionCache = value;
				// Dropping the index here keeps a dictionary built from the old collection from
				// being served after the collection is swapped.
				_ServerConnectionIndex = null;
			}
		}

		private UserConfigurationCollection _UserConfigurationCache;
		/// <summary>
		/// Gets a collection of UserConfiguration.
		/// </summary>
		/// <value>The UserConfiguration cache.</value>
		public UserConfigurationCollection UserConfigurationCache
		{
			get { return _UserConfigurationCache; }
			private set
			{
				_UserConfigurationCache = value;
				_UserConfigurationIndex = null;
			}
		}

		private LogContextCollection _LogContextCache;
		/// <summary>
		/// Gets a collection of LogContext.
		/// </summary>
		/// <value>The LogContext cache.</value>
		public LogContextCollection LogContextCache
		{
			get { return _LogContextCache; }
			private set
			{
				_LogContextCache = value;
				_LogContextIndex = null;
			}
		}

		/// <summary>
		/// Stays null until first read after a load. Reading it does the build.
		/// </summary>
		private Dictionary<int, ServerConnection> _ServerConnectionIndex;
		/// <summary>
		/// Gets a dictionary of ServerConnection.
		/// </summary>
		/// <value>An index of ServerConnection.</value>
		public Dictionary<int, ServerConnection> ServerConnectionIndex
		{
			get
			{
				// While the cache is still null, the index stays null, and every read retries the
				// build until a collection is loaded.
				if (_ServerConnectionIndex == null)
				{
					if (ServerConnectionCache != null)
						ServerConnectionIndex = ServerConnectionCache.ToDictionary(o => o.ServerConnectionId.Value, true);
				}
				return _ServerConnectionIndex;
			}
			private set { _ServerConnectionIndex = value; }
		}

		private Dictionary<int, UserConfiguration> _UserConfigurationIndex;
		/// <summary>
		/// Gets a dictionary of UserConfiguration.
		/// </summary>
		/// <value>An index of UserConfiguration.</value>
		public Dictionary<int, UserConfiguration> UserConfigurationIndex
		{
			get
			{
				if (_UserConfigurationIndex == null)
				{
					if (UserConfigurationCache != null)
						UserConfigurationIndex = UserConfigurationCache.ToDictionary(o => o.UserConfigurationId.Value, true);
				}
				return _UserConfigurationIndex;
			}
			private set { _UserConfigurationIndex = value; }
		}

		private Dictionary<int, LogContext> _LogContextIndex;
		/// <summary>
		/// Gets a dictionary of LogContext.
		/// </summary>
		/// <value>An index of LogContext.</value>
		public Dictionary<int, LogContext> LogContextIndex
		{
			get
			{
				if (_LogContextIndex == null)
				{
					if (LogContextCache != null)
						LogContextIndex = LogContextCache.ToDictionary(o => o.LogContextId.Value, true);
				}
				return _LogContextIndex;
			}
			private set { _LogContextIndex = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Removes items from cache.
		/// </summary>
		public void Clear()
		{
			// Going through the setters resets all three indexes as well. A later load therefore
			// starts fresh.
			this.ServerConnectionCache = null;
			this.UserConfigurationCache = null;
			this.LogContextCache = null;
		}

		/// <summary>
		/// Adds items to cache.
		/// </summary>
		public void LoadServerConnectionCache(ServerConnectionCollection item)
		{
			LoadServerConnectionCache(item, false);
		}
		/// <summary>
		/// Adds items to cache.
		/// </summary>
		public void LoadServerConnectionCache(ServerConnectionCollection item, bool refresh)
		{
			// Without refresh, the first collection is kept. For example, loading a and then b
			// leaves a cached. Loading b with refresh true replaces a, and the index is rebuilt on
			// the next lookup. A refresh with a null item empties the slot.
			if (ServerConnectionCache == null || refresh)
				ServerConnectionCache = item;
		}

		/// <summary>
		/// Adds items to cache.
		/// </summary>
		public void LoadUserConfigurationCache(UserConfigurationCollection item)
		{
			LoadUserConfigurationCache(item, false);
		}
		/// <summary>
		/// Adds items to cache.
		/// </summary>
		public void LoadUserConfigurationCache(UserConfigurationCollection item, bool refresh)
		{
			// Uses the same keep-first rule as the server connection load.
			if (UserConfigurationCache == null || refresh)
				UserConfigurationCache = item;
		}

		/// <summary>
		/// Adds items to cache.
		/// </summary>
		public void LoadLogContextCache(LogContextCollection item)
		{
			LoadLogContextCache(item, false);
		}
		/// <summary>
		/// Adds items to cache.
		/// </summary>
		public void LoadLogContextCache(LogContextCollection item, bool refresh)
		{
			// Uses the same keep-first rule as the server connection load.
			if (LogContextCache == null || refresh)
				LogContextCache = item;
		}
		/// <summary>
		/// Gets a ServerConnection object matching a ServerConnectionId.
		/// </summary>
		/// <param name="serverConnectionId">A ServerConnectionId used to find the ServerConnection object.</param>
		/// <returns>A matching ServerConnection object or null.</returns>
		public ServerConnection FindServerConnection(int serverConnectionId)
		{
			// Reading the property may build the index here. The result is null when no collection
			// is loaded.
			if (ServerConnectionIndex == null)
				return null;

			// A missing key falls through and returns null, the same as the not-loaded case, so
			// callers cannot tell the two apart.
			if (ServerConnectionIndex.TryGetValue(serverConnectionId, out var value))
				return value;

			return null;
		}
		/// <summary>
		/// Gets a UserConfiguration object matching a UserConfigurationId.
		/// </summary>
		/// <param name="userConfigurationId">A UserConfigurationId used to find the UserConfiguration object.</param>
		/// <returns>A matching UserConfiguration object or null.</returns>
		public UserConfiguration FindUserConfiguration(int userConfigurationId)
		{
			// Uses the same lazy-build and null-on-miss behavior as FindServerConnection.
			if (UserConfigurationIndex == null)
				return null;

			if (UserConfigurationIndex.TryGetValue(userConfigurationId, out var value))
				return value;

			return null;
		}
		/// <summary>
		/// Gets a LogContext object matching a LogContextId.
		/// </summary>
		/// <param name="logContextId">A LogContextId used to find the LogContext object.</param>
		/// <returns>A matching LogContext object or null.</returns>
		public LogContext FindLogContext(int logContextId)
		{
			// Uses the same lazy-build and null-on-miss behavior as FindServerConnection.
			if (LogContextIndex == null)
				return null;

			if (LogContextIndex.TryGetValue(logContextId, out var value))
				return value;

			return null;
		}

		#endregion
	}
}
