/*
 * Builds fetch, delete and command requests for log scopes that carry a server connection id, and
 * passes them to the criteria-based manager methods. Each query helper gets criteria from
 * CriteriaManager, adds one equality filter on LogScopeId and lets ParameterManager attach the
 * connection id. It then delegates with runLocal set to false. ExecuteAsync sends a command
 * through the data portal event pipeline and picks the local or remote portal.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeManager<TEntity, TList> : BusinessManagerBase
		where TEntity : Data.ILogScope
		where TList : IEnumerable<Data.ILogScope>
	{
		#region Methods

		public virtual async Task<int> DeleteAsync(int serverConnectionId, long applicationId)
		{
			// Matches rows whose LogScopeId equals applicationId; the connection id is passed
			// separately through ParameterManager, not as a filter item.
			var criteria = CriteriaManager.NewDeleteCriteria<LogScopeField>();
			criteria.Filter = new Filter<LogScopeField>();
			criteria.Filter.AddFilterItem(LogScopeField.LogScopeId, ComparisonOperator.Equal, applicationId);
			ParameterManager.InitializeParameters(criteria, serverConnectionId);
			return await DeleteAsync(criteria, false).ConfigureAwait(false);
		}
		public virtual async Task<TEntity> GetItemByPrimaryKeyAsync(int? serverConnectionId, long logScopeId)
		{
			// Passes null as the include list, so no related entities are requested.
			return await GetItemByPrimaryKeyAsync(serverConnectionId, logScopeId, null).ConfigureAwait(false);
		}
		public virtual async Task<TEntity> GetItemByPrimaryKeyAsync(int? serverConnectionId, long logScopeId, IEnumerable<LogScopeRelation> includedEntities)
		{
			var criteria = CriteriaManager.NewFetchCriteria<LogScopeField, LogScopeRelation>();
			criteria.IncludedEntities.AddRange(includedEntities);
			criteria.Filter = new Filter<LogScopeField>();
			criteria.Filter.AddFilterItem(LogScopeField.LogScopeId, ComparisonOperator.Equal, logScopeId);
			ParameterManager.InitializeParameters(criteria, serverConnectionId);
			return await GetItemAsync(criteria, false).ConfigureAwait(false);
		}
		public virtual async Task<TEntity> GetItemByPrimaryKeyWithChildrenAsync(int? serverConnectionId, long logScopeId)
		{
			// Requests the LogScopeItems relation so the scope comes back with its child items.
			var includedEntities = new List<LogScopeRelation>()
			{
				LogScopeRelation.LogScopeItems
			};
			return await GetItemByPrimaryKeyAsync(serverConnectionId, logScopeId, includedEntities).ConfigureAwait(false);
		}
		public virtual async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria)
		{
			// Uses false for runLocal, which leaves the local-or-remote choice to configuration.
			return await ExecuteAsync(criteria, false).ConfigureAwait(false);
		}
		public virtual async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria, bool runLocal)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "Execute", null, criteria);
			try
			{
				// Invoke handlers may set a result themselves; their queued tasks are awaited
				// before the result is checked.
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				// A portal is called only when no handler supplied a result. runLocal true forces
				// the local portal, otherwise configuration decides, and anything else goes to the
				// remote portal.
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(dataPortalContext))
					{
						dataPortalContext.ResultValue = await DataPortalManager.LocalDataPortal.LogScopeManager.ExecuteAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						dataPortalContext.ResultValue = await DataPortalManager.RemoteDataPortal.LogScopeManager.ExecuteAsync(criteria).ConfigureAwait(false);
					}
				}
				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// The exception is stored on the context and reported through the exception event,
				// not rethrown here, so callers get whatever ResultValue holds at that point.
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}
			// Awaits tasks queued by the complete or exception handlers before the result is read.
			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}

		#endregion Methods

	}
}
