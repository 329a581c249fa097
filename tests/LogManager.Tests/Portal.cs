using System;
using System.Net;
using System.Net.Sockets;
using Xunit;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Net.Services.V1;

// The tests switch process-wide settings (process type, user configuration), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zendenia.LogManager.Tests
{
	/// <summary>
	/// Runs the LogManager as a server process (the data portal runs locally on the in-memory
	/// storage stand-in) or as a client whose one connection reaches the service stand-in on
	/// 127.0.0.1 through the remote portal.
	/// </summary>
	internal static class Portal
	{
		public const int ServerId = 1;

		public static Net.Services.V1.Model.DataPortal DataPortal => SystemContext.Current.DataPortal;

		public static ServerConnection Use(bool remote)
		{
			return Use(remote ? "Client" : "Server", ConnectionType.RemoteAccess, _Service.Value.Address);
		}

		public static ServerConnection Use(string processType, ConnectionType connectionType, string serverAddress)
		{
			Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings[ParameterManager.ProcessTypeParameterName] = processType;
			var connection = new ServerConnection { ServerConnectionId = ServerId, Name = "Test server", ConnectionTypeId = connectionType, ServerAddress = serverAddress };
			SystemContext.Current.LoadUserConfiguration(new UserConfiguration { ServerConnections = new ServerConnectionCollection { connection } });
			return connection;
		}

		/// <summary>
		/// A client names the connection of each call in the criteria's parameters.
		/// </summary>
		public static T WithServer<T>(T criteria) where T : CriteriaBase
		{
			ParameterManager.InitializeParameters(criteria, ServerId);
			return criteria;
		}

		public static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		private static readonly Lazy<global::LogManager.Service.Service> _Service = new Lazy<global::LogManager.Service.Service>(() =>
		{
			var service = new global::LogManager.Service.Service(FreePort());
			service.Start();
			return service;
		});
	}
}
