/*
 * Counts authorization scopes across every valid server manager and raises change notification
 * when the total is set. The public reload pairs each manager with the user's server connection of
 * the same id. It starts one fetch per pair concurrently, waits for all of them, then sums the
 * scope counts of the fetches that did not fail. Each private fetch writes its scopes or its
 * exception into the shared result at its own index, and the summing pass reads those results only
 * after every task has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Zendenia.Data;
using Zendenia.Business;
using Zendenia.AuthorizationManager;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Net.Services.V1;
using Zendenia.AuthorizationManager.UI.Entities.Core;
namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>General information about the currently loaded data.</summary>
	public sealed class OverView : Core.BusinessBase
	{
		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="OverView" /> class.</summary>
		public OverView()
		{
		}
		/// <summary>Initializes a new instance of the <see cref="OverView" /> class.</summary>
		/// <param name="dataRowState">State of the data row.</param>
		public OverView(DataRowState? dataRowState)
			: base(dataRowState)
		{
		}

		#endregion

		#region Public properties

		private long _AuthorizationScopeCount = 0;
		/// <summary>Gets the authorization scope count.</summary>
		public long AuthorizationScopeCount
		{
			get
			{
				return this._AuthorizationScopeCount;
			}
			set
			{
				this._AuthorizationScopeCount = value;
				// Raises the notification on every set, even when the value has not changed.
				OnPropertyChanged("AuthorizationScopeCount");
			}
		}

		#endregion

		#region Public methods

		/// <summary>Reloads the current instance.</summary>
		public async Task ReloadAsync()
		{
			var dataFetchResults = new Collection<DataFetchResult>();

			foreach (var serverManager in SystemContext.Current.ServerManagers.ValidItems)
			{
				// FirstOrDefault leaves the connection null when no user connection matches; the
				// fetch then throws on it, and that server counts as zero.
				var serverConnection = AuthorizationManager.SystemContext.Current.UserConfiguration.ServerConnections.Items.Where((o) =>
				{
					return (o.ServerConnectionId == serverManager.ServerConnectionId);
				}).FirstOrDefault();

				dataFetchResults.Add(new DataFetchResult() { ServerManager = serverManager, ServerConnection = serverConnection });
			}

			var tasks = new List<Task>();
			for (int index = 0; index < dataFetchResults.Count; index++)
			{
				tasks.Add(this.ReloadAsync(dataFetchResults, index));
			}

			// With no valid server managers nothing is awaited and the total stays zero.
			if (tasks.Count > 0)
				await Task.WhenAll(tasks);

			long authorizationScopeCount = 0;
			for (int index = 0; index < dataFetchResults.Count; index++)
			{
				var dataFetchResult = dataFetchResults[index];
				// A failed server adds nothing; for example, servers returning 3 and 5 scopes plus
				// one failure give 8.
				if (dataFetchResult.Exception == null)
				{
					authorizationScopeCount += dataFetchResult.AuthorizationScopes.Count;
				}
			}
			this.AuthorizationScopeCount = authorizationScopeCount;
		}
		private async Task ReloadAsync(Collection<DataFetchResult> dataFetchResults, int index)
		{
			var dataFetchResult = dataFetchResults[index];

			try
			{
				// Value throws if the connection id is null; that, like any fetch failure, is
				// caught below instead of failing the whole reload.
				var criteria = ParameterManager.GetAuthorizationScopeFetchListCriteria(dataFetchResult.ServerConnection.ServerConnectionId.Value);
				var dataFetchResultTemp = dataFetchResult;

				var value = await SystemContext.Current.DataPortal.AuthorizationScopeManager.GetItemsAsync(criteria);
				dataFetchResultTemp.AuthorizationScopes = value;
				dataFetchResultTemp = null;
				value = null;

				dataFetchResult.Exception = null;
			}
			catch (Exception ex)
			{
				dataFetchResult.Exception = ex;
			}
		}

		#endregion

		#region Constants

		private const string FullNameSeparator = "/";

		#endregion
	}
}
