/*
 * Carries the chosen server connection id between callers and data portal calls as a ServerId
 * entry in a parameter collection, and reads process-wide settings. InitializeParameters writes
 * the id into fetch criteria or save settings, creating the holder only when there is an id to
 * store. GetServerConnection reads the id back from a call's context and matches it against the
 * current user configuration's connection list. The setting properties look up application
 * settings by key each time they are read.
 */
using Zendenia.Data;
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.Serialization;
using System.Linq;

namespace Zendenia.LogManager
{
	public static class ParameterManager
	{
		#region Properties

		/// <summary>
		/// ServerId is the key used in criteria and save-setting parameter collections; the other
		/// four are keys into the application settings that the properties below read.
		/// </summary>
		public const string ServerIdParameterName = "ServerId";
		public const string VersionFilePathParameterName = "VersionFilePath";
		public const string ConfigFilePathParameterName = "ConfigFilePath";
		public const string ProcessTypeParameterName = "ProcessType";
		public const string CurrentVersionParameterName = "CurrentVersion";

		public static string ConfigFilePath
		{
			get { return Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings[ConfigFilePathParameterName].ToString(); }
		}

		public static string CurrentVersion
		{
			get { return Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings[CurrentVersionParameterName].ToString(); }
		}

		public static Data.ProcessType ProcessType
		{
			// Server is passed to ToEnum as the default process type.
			get { return Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings[ProcessTypeParameterName].ToEnum<Data.ProcessType>(Data.ProcessType.Server); }
		}

		public static string VersionFilePath
		{
			get { return Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings[VersionFilePathParameterName].ToString(); }
		}
		#endregion

		#region Methods

		public static FetchListCriteria<Data.Fields.LogScopeField, Data.Relations.LogScopeRelation> GetLogScopeFetchListCriteria(int serverConnectionId)
		{
			var fetchCriteria = new FetchListCriteria<Data.Fields.LogScopeField, Data.Relations.LogScopeRelation>();
			fetchCriteria.SortItems = new SortItemCollection<Data.Fields.LogScopeField>();
			fetchCriteria.SortItems.Add(Data.Fields.LogScopeField.Name, false);
			// With a null id no ServerId entry is written, so the criteria carries no connection
			// choice.
			InitializeParameters(fetchCriteria, serverConnectionId);
			return fetchCriteria;
		}

		/// <summary>
		/// With exactly one configured connection it is always used and any ServerId parameter is
		/// ignored; otherwise the ServerId parameter picks it. Returns null when the user
		/// configuration or its connection list is missing, or when there are no parameters to pick from.
		/// </summary>
		public static ServerConnection GetServerConnection(ParameterCollection parameters)
		{
			if (SystemContext.Current.UserConfiguration == null)
				return null;
			if (SystemContext.Current.UserConfiguration.ServerConnections == null)
				return null;
			ServerConnection item = null;
			if (SystemContext.Current.UserConfiguration.ServerConnections.Count == 1)
			{
				item = SystemContext.Current.UserConfiguration.ServerConnections[0];
			}
			else
			{
				// When parameters is null the ?. gives a null id, and the int? overload then
				// returns null. For example, ServerId 7 with connections 3 and 7 configured yields
				// connection 7.
				var serverConnectionId = parameters?.ValueToNullableInt32(ServerIdParameterName);
				item = GetServerConnection(serverConnectionId);
			}
			return item;
		}

		/// <summary>
		/// The connection of a data portal call: a save names it in its save settings, where
		/// InitializeParameters puts it, any other call in its criteria.
		/// </summary>
		public static ServerConnection GetServerConnection(Zendenia.Business.IDataPortalContext context)
		{
			if (context.SaveContext != null)
				return GetServerConnection(context.SaveContext.Settings?.Parameters);
			return GetServerConnection(context.Parameters);
		}

		public static ServerConnection GetServerConnection(int? serverConnectionId)
		{
			if (serverConnectionId == null)
				return null;
			// Returns the first connection whose id equals the given value, or null when none
			// matches.
			return SystemContext.Current.UserConfiguration.ServerConnections.Where(o => o.ServerConnectionId == serverConnectionId.Value).FirstOrDefault();
		}

		public static void InitializeParameters<T>(SaveContext<T> context, int? serverConnectionId)
		{
			if (context == null)
				return;
			// Settings are created only when there is an id to write. With no settings and a null
			// id, the null is passed on and the next overload returns at once, so clearing never
			// allocates anything.
			if (context.Settings == null)
			{
				if (serverConnectionId != null)
					context.Settings = new SaveSettings();
			}
			InitializeParameters(context.Settings, serverConnectionId);
		}

		public static void InitializeParameters(CriteriaBase criteria, int? serverConnectionId)
		{
			if (criteria == null)
				return;
			if (criteria.Parameters == null)
			{
				if (serverConnectionId != null)
					criteria.Parameters = new ParameterCollection();
			}
			InitializeParameters(criteria.Parameters, serverConnectionId);
		}

		public static void InitializeParameters(ParameterCollection parameters, int? serverConnectionId)
		{
			if (parameters == null)
				return;
			// Removing before adding keeps at most one ServerId entry. A collection holding
			// ServerId 3 ends up with 5 after a call with 5, and with no entry after a call with
			// null.
			parameters.Remove(ServerIdParameterName);
			if (serverConnectionId != null)
				parameters.Add(ServerIdParameterName, serverConnectionId.Value);
		}
		#endregion

		#region Fields
		public const string GetEventItemsCriteriaId = "GetEventItems";
		#endregion
	}
}
