/*
 * Defines the row contracts of the log data model, each exposing a data row context through
 * IDataRowContextProvider. A log scope owns items, an item owns category rows, and a user
 * configuration owns server connections. Each child links back to its parent both by an id and by
 * a navigation property.
 */
using System;
using System.Collections.Generic;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Logging;

namespace Zendenia.LogManager.Data
{
	public interface ILogContext : IDataRowContextProvider
	{
		#region Properties
		
		string Category { get; set; }
		string Content { get; set; }
		/// <summary>
		/// Unlike ILogScopeItem.EventTypeId, the event type here may be null.
		/// </summary>
		EventType? EventTypeId { get; set; }
		int? LogContextId { get; set; }
		#endregion
	}

	public interface ILogScope : IDataRowContextProvider
	{
		#region Properties
		
		long? LogScopeId { get; set; }
		string Name { get; set; }
		int? ServerConnectionId { get; set; }

		IEnumerable<ILogScopeItem> LogScopeItems { get; set; }
		#endregion
	}

	public interface ILogScopeItem : IDataRowContextProvider
	{
		#region Properties
		
		/// <summary>
		/// An item names its scope by a non-nullable LogScopeId and itself by a nullable
		/// LogScopeItemId, and keeps a nullable ServerConnectionId as the scope does.
		/// </summary>
		DateTime CreatedTime { get; set; }
		EventType EventTypeId { get; set; }
		long LogScopeId { get; set; }
		long? LogScopeItemId { get; set; }
		string Message { get; set; }
		string Title { get; set; }
		string UserId { get; set; }
		int? ServerConnectionId { get; set; }

		ILogScope LogScope { get; set; }
		IEnumerable<ILogScopeItemCategory> LogScopeItemCategories { get; set; }
		#endregion
	}

	public interface ILogScopeItemCategory : IDataRowContextProvider
	{
		#region Properties
		
		string Category { get; set; }
		long LogScopeItemId { get; set; }

		ILogScopeItem LogScopeItem { get; set; }
		#endregion
	}

	public interface IServerConnection : IDataRowContextProvider
	{
		#region Properties
		
		/// <summary>
		/// Stores credentials and token fields next to the address and data source;
		/// ConnectionTypeId selects SQL Server or remote access.
		/// </summary>
		string AccessToken { get; set; }
		string AuthorizationServer { get; set; }
		ConnectionType ConnectionTypeId { get; set; }
		string DataSource { get; set; }
		bool IsEnabled { get; set; }
		bool IsLoaded { get; set; }
		string Name { get; set; }
		string Password { get; set; }
		string Provider { get; set; }
		string ServerAddress { get; set; }
		int? ServerConnectionId { get; set; }
		string TokenType { get; set; }
		int UserConfigurationId { get; set; }
		string UserId { get; set; }

		IUserConfiguration UserConfiguration { get; set; }
		#endregion
	}

	public interface IUserConfiguration : IDataRowContextProvider
	{
		#region Properties
		
		string Name { get; set; }
		bool ShowNewsAtStartup { get; set; }
		PageType StartPageId { get; set; }
		int? UserConfigurationId { get; set; }

		IEnumerable<IServerConnection> ServerConnections { get; set; }
		#endregion
	}
}
