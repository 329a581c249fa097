using System.Globalization;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// A node of the scope tree: a server, or an authorization scope of a server.
	/// </summary>
	public sealed class TreeItem : Core.BusinessBase
	{
		#region Fields

		private int _ServerConnectionId = 0;
		private long? _AuthorizationScopeId;
		private bool _IsServer = false;
		private bool _IsAuthorizationScope = false;
		private ServerManager _ServerManager;
		private string _SortOrder = string.Empty;
		private string _Name = string.Empty;
		private string _FullName = string.Empty;
		private string _ItemTooltip = string.Empty;
		private bool _IsEnabled = false;

		#endregion
		#region Properties

		/// <summary>
		/// Gets the key of the node, made of the server and scope ids.
		/// </summary>
		public string TreeItemId { get { return GetTreeItemId(this.ServerConnectionId, this.AuthorizationScopeId); } }

		/// <summary>
		/// Gets or sets the id of the server connection.
		/// </summary>
		public int ServerConnectionId
		{
			get { return this._ServerConnectionId; }
			set
			{
				this._ServerConnectionId = value;
				this.OnPropertyChanged(nameof(this.ServerConnectionId), true, false);
			}
		}
		/// <summary>
		/// Gets or sets the id of the authorization scope; null for a server.
		/// </summary>
		public long? AuthorizationScopeId
		{
			get { return this._AuthorizationScopeId; }
			set
			{
				this._AuthorizationScopeId = value;
				this.OnPropertyChanged(nameof(this.AuthorizationScopeId), true, false);
			}
		}
		/// <summary>
		/// Gets or sets whether the item is a server.
		/// </summary>
		public bool IsServer
		{
			get { return this._IsServer; }
			set
			{
				this._IsServer = value;
				this.OnPropertyChanged(nameof(this.IsServer), true, false);
			}
		}
		/// <summary>
		/// Gets or sets whether the item is an authorization scope.
		/// </summary>
		public bool IsAuthorizationScope
		{
			get { return this._IsAuthorizationScope; }
			set
			{
				this._IsAuthorizationScope = value;
				this.OnPropertyChanged(nameof(this.IsAuthorizationScope), true, false);
			}
		}
		/// <summary>
		/// Gets or sets the manager of the item's server.
		/// </summary>
		public ServerManager ServerManager
		{
			get { return this._ServerManager; }
			set
			{
				this._ServerManager = value;
				this.OnPropertyChanged(nameof(this.ServerManager), true, false);
			}
		}
		/// <summary>
		/// Gets or sets the text the items are sorted by (ordinal).
		/// </summary>
		public string SortOrder
		{
			get { return this._SortOrder; }
			set
			{
				this._SortOrder = value;
				this.OnPropertyChanged(nameof(this.SortOrder), true, false);
			}
		}
		/// <summary>
		/// Gets or sets the name shown.
		/// </summary>
		public string Name
		{
			get { return this._Name; }
			set
			{
				this._Name = value;
				this.OnPropertyChanged(nameof(this.Name), true, false);
			}
		}
		/// <summary>
		/// Gets or sets the name with the server's in front.
		/// </summary>
		public string FullName
		{
			get { return this._FullName; }
			set
			{
				this._FullName = value;
				this.OnPropertyChanged(nameof(this.FullName), true, false);
			}
		}
		/// <summary>
		/// Gets or sets the tooltip shown.
		/// </summary>
		public string ItemTooltip
		{
			get { return this._ItemTooltip; }
			set
			{
				this._ItemTooltip = value;
				this.OnPropertyChanged(nameof(this.ItemTooltip), true, false);
			}
		}
		/// <summary>
		/// Gets or sets whether the server or scope is enabled.
		/// </summary>
		public bool IsEnabled
		{
			get { return this._IsEnabled; }
			set
			{
				this._IsEnabled = value;
				this.OnPropertyChanged(nameof(this.IsEnabled), true, false);
			}
		}

		#endregion
		#region Methods

		public static string GetTreeItemId(int serverConnectionId)
		{
			return GetTreeItemId(serverConnectionId, null);
		}
		public static string GetTreeItemId(int serverConnectionId, long? authorizationScopeId)
		{
			if (authorizationScopeId.HasValue)
				return serverConnectionId.ToString(CultureInfo.InvariantCulture) + "/" + authorizationScopeId.Value.ToString(CultureInfo.InvariantCulture);
			return serverConnectionId.ToString(CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// A server sorts before its scopes, and both by id; the ids are padded so the text compares
		/// as the numbers do.
		/// </summary>
		public static string GetSortOrder(int serverConnectionId)
		{
			return GetSortOrder(serverConnectionId, null);
		}
		public static string GetSortOrder(int serverConnectionId, long? authorizationScopeId)
		{
			var sortOrder = serverConnectionId.ToString("D10", CultureInfo.InvariantCulture);
			if (authorizationScopeId.HasValue)
				sortOrder += "/" + authorizationScopeId.Value.ToString("D19", CultureInfo.InvariantCulture);
			return sortOrder;
		}

		#endregion
	}
}
