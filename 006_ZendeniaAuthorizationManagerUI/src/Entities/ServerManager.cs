using System;
using System.Threading.Tasks;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Connects the client to one configured server: loads the connection's token, then reads the
	/// server's authorization scopes; a failure is kept in InitializeException.
	/// </summary>
	public class ServerManager
	{
		#region Properties

		public int? ServerConnectionId { get; private set; }
		/// <summary>
		/// Gets the exception of the last initialization, or null.
		/// </summary>
		public Exception InitializeException { get; private set; }
		/// <summary>
		/// Gets whether the last initialization reached the server.
		/// </summary>
		public bool IsValid { get { return this.IsInitialized && this.InitializeException == null; } }
		public string StatusMessage
		{
			get
			{
				if (this.InitializeException != null)
					return this.InitializeException.Message;
				if (this.IsInitialized)
					return "Connected";
				return "Not connected";
			}
		}

		private bool IsInitialized { get; set; }

		#endregion
		#region Constructors

		public ServerManager(int? serverConnectionId)
		{
			this.ServerConnectionId = serverConnectionId;
		}

		#endregion
		#region Methods

		/// <summary>
		/// The token is loaded before the scopes are read, so that request is made with that token.
		/// </summary>
		public async Task InitializeAsync()
		{
			try
			{
				this.InitializeException = null;
				await AuthorizationManager.SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.LoadTokenAsync(ParameterManager.GetServerConnection(this.ServerConnectionId)).ConfigureAwait(false);
				await SystemContext.Current.DataPortal.AuthorizationScopeManager.GetItemsAsync(ParameterManager.GetAuthorizationScopeFetchListCriteria(this.ServerConnectionId.Value)).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				this.InitializeException = ex;
			}
			this.IsInitialized = true;
		}

		#endregion
	}
}
