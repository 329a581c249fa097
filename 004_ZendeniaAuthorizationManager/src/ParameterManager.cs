using System.Linq;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.Data;
using Zendenia.Serialization;

namespace Zendenia.AuthorizationManager
{
	/// <summary>
	/// Reads the process type and the file paths from the application settings and attaches the
	/// chosen server connection to criteria and save contexts.
	/// </summary>
	public static class ParameterManager
	{
		#region Properties

		public const string ServerIdParameterName = "ServerId";
		public const string ProcessTypeParameterName = "ProcessType";
		public const string ConfigFilePathParameterName = "ConfigFilePath";
		public const string VersionFilePathParameterName = "VersionFilePath";

		/// <summary>
		/// Gets the process type of the application settings; Server when it is not set.
		/// </summary>
		public static ProcessType ProcessType
		{
			get { return Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings[ProcessTypeParameterName].ToEnum<ProcessType>(ProcessType.Server); }
		}
		/// <summary>
		/// Gets the path of the user configuration file in the local application data folder.
		/// </summary>
		public static string ConfigFilePath
		{
			get { return Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings[ConfigFilePathParameterName] as string; }
		}
		/// <summary>
		/// Gets the path of the version file in the local application data folder.
		/// </summary>
		public static string VersionFilePath
		{
			get { return Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings[VersionFilePathParameterName] as string; }
		}

		#endregion
		#region Methods

		/// <summary>
		/// Builds criteria that list the scopes of one server connection sorted by name.
		/// </summary>
		public static FetchListCriteria<AuthorizationScopeField, AuthorizationScopeRelation> GetAuthorizationScopeFetchListCriteria(int serverConnectionId)
		{
			var fetchCriteria = new FetchListCriteria<AuthorizationScopeField, AuthorizationScopeRelation>();
			fetchCriteria.SortItems = new SortItemCollection<AuthorizationScopeField>();
			fetchCriteria.SortItems.Add(AuthorizationScopeField.Name, false);
			InitializeParameters(fetchCriteria, serverConnectionId);
			return fetchCriteria;
		}

		/// <summary>
		/// With exactly one configured connection it is always used; otherwise the ServerId parameter
		/// picks it. Returns null when the parameters, the user configuration or its connections are
		/// missing.
		/// </summary>
		public static IServerConnection GetServerConnection(ParameterCollection parameters)
		{
			if (parameters == null)
				return null;
			var serverConnections = SystemContext.Current.UserConfiguration?.ServerConnections;
			if (serverConnections == null)
				return null;
			if (serverConnections.Count == 1)
				return serverConnections[0];
			return GetServerConnection(parameters.ValueToNullableInt32(ServerIdParameterName));
		}
		/// <summary>
		/// Returns the configured connection of the identifier, or null.
		/// </summary>
		public static IServerConnection GetServerConnection(int? serverConnectionId)
		{
			if (serverConnectionId == null || SystemContext.Current.UserConfiguration?.ServerConnections == null)
				return null;
			return SystemContext.Current.UserConfiguration.ServerConnections.FirstOrDefault(o => o.ServerConnectionId == serverConnectionId.Value);
		}
		/// <summary>
		/// Sets the ServerId parameter of the criteria, which a null identifier removes.
		/// </summary>
		public static void InitializeParameters(CriteriaBase criteria, int? serverConnectionId)
		{
			if (criteria == null)
				return;
			if (criteria.Parameters == null)
			{
				if (serverConnectionId == null)
					return;
				criteria.Parameters = new ParameterCollection();
			}
			criteria.Parameters.Remove(ServerIdParameterName);
			if (serverConnectionId != null)
				criteria.Parameters.Add(ServerIdParameterName, serverConnectionId.Value);
		}

		#endregion
	}
}
