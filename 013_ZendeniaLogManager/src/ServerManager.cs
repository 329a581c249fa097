/*
 * Prepares state for one server connection. InitializeAsync first awaits loading an access token
 * for the connection that the process type selects. After that it fetches the connection's log
 * scopes and indexes them in LogScopeIndex. ServerManagerFactory builds instances and awaits this
 * initialization.
 */
using Zendenia.Business;
using Zendenia.Collections;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.LogManager.Net.Services.V1.Model;
using Zendenia.Security;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.LogManager
{
	public class ServerManager
	{
		#region Properties
		#endregion

		#region Methods

		public async Task InitializeAsync(int? serverConnectionId)
		{
			await LoadTokenAsync(serverConnectionId).ConfigureAwait(false);
			var tasks = new List<Task>();
			tasks.Add(LoadLogScopeIndexAsync(serverConnectionId));
			await Task.WhenAll(tasks).ConfigureAwait(false);
		}

		private async Task LoadTokenAsync(int? serverConnectionId)
		{
			ServerConnection item = null;
			// Client processes use the user-configured connection with the given id. Worker
			// processes use the configured worker connection whatever id is passed. Any other
			// process type passes null to the token load.
			switch (ParameterManager.ProcessType)
			{
				case Data.ProcessType.Client:
					item = ParameterManager.GetServerConnection(serverConnectionId);
					break;
				case Data.ProcessType.Worker:
					item = SystemContext.Current.ConfigurationContext.WorkerServerConnection;
					break;
				default:
					item = null;
					break;
			}
			await SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.LoadTokenAsync(item).ConfigureAwait(false);
		}

		protected Dictionary<long, LogScope> LogScopeIndex { get; private set; }

		private async Task LoadLogScopeIndexAsync(int? serverConnectionId)
		{
			var fetchCriteria = new FetchListCriteria<LogScopeField, Data.Relations.LogScopeRelation>();
			ParameterManager.InitializeParameters(fetchCriteria, serverConnectionId);
			LogScopeCollection item = await SystemContext.Current.DataPortal.LogScopeManager.GetItemsAsync(fetchCriteria).ConfigureAwait(false);
			// Keys are LogScopeId values, so each fetched scope needs an id; every load replaces
			// the index rather than merging into it.
			this.LogScopeIndex = item.ToDictionary(o => o.LogScopeId.Value, true);
		}
		#endregion
	}
}
