/*
 * Holds the settings for one data connection: its kind, connection string or remote address, key
 * and the factories that open storage and transactions. RunLocal is derived from the connection
 * kind. The two factory properties fall back to SystemContext.Current when nothing was assigned,
 * so a connection can leave them unset and share the process-wide factories.
 */
using System.ComponentModel;
using Zendenia.Serialization;

namespace Zendenia.DataPortal
{
	public class ServerConnection
	{
		#region Declarations
		private Zendenia.Data.ITransactionScopeFactory _TransactionScopeFactory;
		private Zendenia.Net.IHttpClientFactory _HttpClientFactory;
		#endregion

		#region Properties

		/// <summary>
		/// New instances count as SQL Server until ConnectionTypeId is set; every
		/// ServerConnectionManager builder sets it explicitly.
		/// </summary>
		public ConnectionType ConnectionTypeId { get; set; } = ConnectionType.NetworkSqlServer;

		public string ConnectionString { get; set; }

		public string Description { get; set; }

		public string RemoteAddress { get; set; }

		public string Key { get; set; }

		public Zendenia.Data.TransactionSettings TransactionSettings { get; set; }

		public Zendenia.Security.IAuthenticationStrategy AuthenticationStrategy { get; set; }

		public Zendenia.Data.IStorageManagerFactory StorageManagerFactory { get; set; }

		/// <summary>
		/// Only RemoteAccess reports false; every other type, including any enum member added
		/// later, falls to the default branch and reports true.
		/// </summary>
		public bool RunLocal
		{
			get
			{
				switch (this.ConnectionTypeId)
				{
					case ConnectionType.RemoteAccess:
						return false;
					default:
						return true;
				}
			}
		}

		public Zendenia.Data.ITransactionScopeFactory TransactionScopeFactory
		{
			get
			{
				// The fallback is evaluated on every get, so assigning null later restores the
				// SystemContext.Current factory.
				if (_TransactionScopeFactory != null)
					return _TransactionScopeFactory;
				else
					return SystemContext.Current.TransactionScopeFactory;
			}
			set
			{
				_TransactionScopeFactory = value;
			}
		}

		public Zendenia.Net.IHttpClientFactory HttpClientFactory
		{
			get
			{
				if (_HttpClientFactory != null)
					return _HttpClientFactory;
				else
					return SystemContext.Current.HttpClientFactory;
			}
			set
			{
				_HttpClientFactory = value;
			}
		}
		#endregion
	}

	public enum ConnectionType
	{
		[Description("SQL Server")]
		NetworkSqlServer,
		[Description("Web service")]
		RemoteAccess,
		[Description("Sqlite")]
		LocalSqlite,
		[Description("File Storage")]
		FileStorage
	}
}
